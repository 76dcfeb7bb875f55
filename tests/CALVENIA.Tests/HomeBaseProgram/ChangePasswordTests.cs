using System.Windows.Forms;
using CALVENIA.HomeBase;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The change-password dialog that the employee screen opens (FormEmployeeEdit.linkLabelChangePassword). Like the
    /// other FormBase dialogs it is not shown (see OlderFormsTests): its OK handler runs as the window would call it.
    /// </summary>
    [Collection("HomeBase windows")]
    public class ChangePasswordTests
    {
        [Fact]
        public void PasswordEdit_TakesThePasswordTypedIntoBothBoxes()
        {
            using (var form = new FormPasswordEdit())
            {
                foreach (string box in new[] { "textBoxNewPassword", "textBoxVerifyPassword" })
                    ((TextBox)form.Controls.Find(box, true)[0]).AppendText("secret");
                OlderFormsTests.Do(form, "buttonOK_Click");
                Assert.Equal((DialogResult.OK, "secret"), (form.DialogResult, form.Password));
            }
        }
    }
}
