/*
 * Base form for plugin dialogs that keeps their texts in step with the host's language. On load it
 * gets the resource service from Host's service manager and subscribes to its language changes. It
 * then centers itself over its owner and raises its own LanguageChanged once. Every later language
 * switch raises the event again, so derived forms set all their texts in one handler. Host must be
 * assigned before the form loads, or no subscription is made.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PureComponents.EntrySet.Extenders;
using PureComponents.EntrySet.Extenders.VisualExtender;

using CALVENIA.HomeBase.Interfaces;

using CALVENIA.Utilities;

namespace CALVENIA.TAsync
{
  public class FormBase : System.Windows.Forms.Form
  {
    private System.ComponentModel.Container components = null;

    private IResourceService _resourceService;

    private IPluginHost _pluginHost;

    /// <summary>
    /// Occurs when the language is changed
    /// </summary>
    public virtual event LanguageChangedEventHandler LanguageChanged;

    public FormBase()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Gets the host
    /// </summary>
    public IPluginHost Host
    {
      get
      {
        return _pluginHost;
      }
      set
      {
        _pluginHost = value;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_resourceService != null)
        {
          // Undoes the subscription made in OnLoad, so the resource service no longer holds a
          // handler on this form.
          _resourceService.LanguageChanged -= new LanguageChangedEventHandler(_resourceService_LanguageChanged);
        }
        if( components != null )
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // FormBase
      // 
      this.ClientSize = new System.Drawing.Size(108, 43);
      this.Name = "FormBase";
      this.Text = "FormBase";
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Centers the form over its owner. For example, an owner at (100, 50) sized 800x600 and a
    /// 381x126 form give (100 + 419/2, 50 + 474/2) = (309, 287) with integer division. Without an
    /// owner the location is left unchanged.
    /// </summary>
    private void CenterWindow()
    {
      if (this.Owner != null)
      {
        this.Location = new System.Drawing.Point( this.Owner.Location.X + (this.Owner.Width - this.Width)/2, 
                                                  this.Owner.Location.Y + (this.Owner.Height - this.Height)/2);
      }
    }

    protected override void OnLoad(System.EventArgs e)
    {
      if (_pluginHost != null)
      {
        _resourceService = _pluginHost.ServiceManager.Service<IResourceService>();
        _resourceService.LanguageChanged += new LanguageChangedEventHandler(_resourceService_LanguageChanged);
      }
      CenterWindow();
      // Called before base.OnLoad, so handlers of the Load event already see translated texts.
      OnTranslate( System.EventArgs.Empty);
      base.OnLoad (e);
    }

    private void _resourceService_LanguageChanged(object sender, System.EventArgs e)
    {
      this.OnTranslate( e);
    }

    /// <summary>
    /// Raises LanguageChanged with this form as sender and empty arguments, whatever event data
    /// came in. An override that skips the base call silences the event.
    /// </summary>
    protected virtual void OnTranslate( System.EventArgs e)
    {
      if (LanguageChanged != null)
      {
        LanguageChanged( this, System.EventArgs.Empty);
      }
    }

  }
}
