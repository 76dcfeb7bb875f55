// A stand-in for PureComponents.EntrySet.Extenders.ValidationExtender, which is not served: plain.
// It holds the validators and settings set for each control and shows nothing. Validate() checks
// the text of each control against the rules set for it (required, length, BigInt data type and
// range) while the extender is enabled.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PureComponents.EntrySet.Extenders.ValidationExtender
{
    public enum DataType
    {
        BigInt
    }

    public class ValidationExtender : Component, IExtenderProvider, ISupportInitialize
    {
        readonly Dictionary<object, Validator> validators = new Dictionary<object, Validator>();

        public ValidationExtender()
        {
        }

        public ValidationExtender(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
        public bool FlashControl { get; set; }
        public ErrorMode ErrorMode { get; set; } = new ErrorMode();
        public GlobalErrorTexts GlobalErrorTexts { get; set; } = new GlobalErrorTexts();
        public Control HostingForm { get; set; }
        public RegionalSettings RegionalSettings { get; set; } = new RegionalSettings();

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SetValidator(object control, Validator validator) { validators[control] = validator; }

        public bool Validate()
        {
            if (!Enabled)
                return true;
            foreach (var entry in validators)
            {
                var text = ((Control)entry.Key).Text ?? "";
                var validator = entry.Value;
                if (validator.Required.IsRequired && text.Trim().Length == 0)
                    return false;
                if (validator.Length.Enabled && (text.Length < validator.Length.MinLength || text.Length > validator.Length.MaxLength))
                    return false;
                if (validator.DataType.Enabled && !long.TryParse(text, out _))
                    return false;
                if (validator.Range.Enabled && (!long.TryParse(text, out var number)
                    || number < long.Parse(validator.Range.Lower) || number > long.Parse(validator.Range.Upper)))
                    return false;
            }
            return true;
        }
    }

    public class Validator
    {
        public CompareValidator Compare { get; set; } = new CompareValidator();
        public ConditionValidator Condition { get; set; } = new ConditionValidator();
        public DataTypeValidator DataType { get; set; } = new DataTypeValidator();
        public ExpressionValidator Expression { get; set; } = new ExpressionValidator();
        public LengthValidator Length { get; set; } = new LengthValidator();
        public ListValidator List { get; set; } = new ListValidator();
        public RangeValidator Range { get; set; } = new RangeValidator();
        public RequiredValidator Required { get; set; } = new RequiredValidator();
    }

    public class CompareValidator
    {
    }

    public class ConditionValidator
    {
        public string ConditionExpression { get; set; }
    }

    public class DataTypeValidator
    {
        public DataType DataType { get; set; }
        public bool Enabled { get; set; }
        public string ErrorText { get; set; }
    }

    public class ExpressionValidator
    {
    }

    public class LengthValidator
    {
        public bool Enabled { get; set; }
        public string ErrorText { get; set; }
        public int MaxLength { get; set; }
        public int MinLength { get; set; }
    }

    public class ListValidator
    {
    }

    public class RangeValidator
    {
        public DataType DataType { get; set; }
        public bool Enabled { get; set; }
        public string ErrorText { get; set; }
        public string Lower { get; set; }
        public string Upper { get; set; }
    }

    public class RequiredValidator
    {
        public string ErrorText { get; set; }
        public bool IsRequired { get; set; }
    }

    public class ErrorMode
    {
        public ErrorModeStyle Style { get; set; } = new ErrorModeStyle();
    }

    public class ErrorModeStyle
    {
        public ErrorProvider ErrorProvider { get; set; } = new ErrorProvider();
    }

    public class ErrorProvider
    {
        public Icon ErrorIcon { get; set; }
    }

    public class GlobalErrorTexts
    {
    }

    public class RegionalSettings
    {
        public string DatePattern { get; set; }
        public string DateTimePattern { get; set; }
        public string DecimalSeparator { get; set; }
        public string TimePattern { get; set; }
    }
}
