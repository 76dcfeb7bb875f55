/*
 * Validates a min/max angle pair by comparing this view model's FirstUnit text and AngleValue with
 * those of SisterAngle, and adds or clears localized errors on both objects. IsMin sets the role:
 * true is the minimum, false the maximum, and null skips every add. Whether FirstUnit is blank and
 * whether the sister's AngleValue is -100000 pick one of four branches. Each check clears its
 * error when it passes, so repeated calls keep errors current, and false means an error was added.
 */
using System.Windows;
using CALVENIA.WPFUtilities;
using System.Windows.Threading;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	partial class AngleViewModel : ViewModelBase
	{
		#region Data

		private bool ValidateSisterAngle(string firstUnit)
		{
			bool retVal = true;
			// A lifted == against a null SisterAngle is false, so this branch needs a sister,
			// while the second and fourth branches also run with none.
			if (!string.IsNullOrWhiteSpace(firstUnit) && (SisterAngle?.AngleValue == -100000))
			{
				// FirstUnit is filled but the sister holds -100000, so the error goes on the
				// sister and names the sister's role, such as maximum when this is the minimum.
				if (IsMin.HasValue && IsMin.Value)
				{
					SisterAngle.AddCrossPropertyError(Language.ValidationError_MaximumEmpty);
					retVal = false;
				}
				else
				{
					SisterAngle.RemoveCrossPropertyError(Language.ValidationError_MaximumEmpty);
				}

				if (IsMin.HasValue && !IsMin.Value)
				{
					SisterAngle.AddCrossPropertyError(Language.ValidationError_MiniumumEmtpy);
					retVal = false;
				}
				else
				{
					SisterAngle.RemoveCrossPropertyError(Language.ValidationError_MiniumumEmtpy);
				}
			}
			else if(string.IsNullOrWhiteSpace(firstUnit) && (SisterAngle?.AngleValue != -100000))
			{
				// FirstUnit is blank while the sister has another value or is null, so the error
				// goes on this FirstUnit and names this side's role.
				if (IsMin.HasValue && IsMin.Value)
				{
					AddError("FirstUnit", Language.ValidationError_MiniumumEmtpy);
					retVal = false;
				}
				else
				{
					RemoveError("FirstUnit", Language.ValidationError_MiniumumEmtpy);
				}

				if (IsMin.HasValue && !IsMin.Value)
				{
					AddError("FirstUnit", Language.ValidationError_MaximumEmpty);
					retVal = false;
				}
				else
				{
					RemoveError("FirstUnit", Language.ValidationError_MaximumEmpty);
				}
			}
			else if (string.IsNullOrWhiteSpace(firstUnit) && (SisterAngle?.AngleValue == -100000))
			{
				// Both sides are blank, so there is nothing to compare and every empty-role error
				// is cleared on both objects.
				RemoveError("FirstUnit", Language.ValidationError_MaximumEmpty);
				RemoveError("FirstUnit", Language.ValidationError_MiniumumEmtpy);
				SisterAngle?.RemoveCrossPropertyError(Language.ValidationError_MaximumEmpty);
				SisterAngle?.RemoveCrossPropertyError(Language.ValidationError_MiniumumEmtpy);
			}
			else
			{
				RemoveError("FirstUnit", Language.ValidationError_MaximumEmpty);
				RemoveError("FirstUnit", Language.ValidationError_MiniumumEmtpy);

				// With a null sister every comparison is false, so all three errors are removed.
				// Example: IsMin true, AngleValue 30 and sister 20 gives MinMoreThanMax.
				if ((AngleValue > SisterAngle?.AngleValue) && (IsMin.HasValue && IsMin.Value) && SisterAngle?.AngleValue != -100000)
				{
					AddError("FirstUnit", Language.ValidationError_MinMoreThanMax);
					retVal = false;
				}
				else
				{
					RemoveError("FirstUnit", Language.ValidationError_MinMoreThanMax);
					SisterAngle?.RemoveCrossPropertyError(Language.ValidationError_MinMoreThanMax);
				}

				if ((AngleValue < SisterAngle?.AngleValue) && (IsMin.HasValue && !IsMin.Value) && SisterAngle?.AngleValue != -100000)
				{
					AddError("FirstUnit", Language.ValidationError_MaxLessThanMin);
					retVal = false;
				}
				else
				{
					RemoveError("FirstUnit", Language.ValidationError_MaxLessThanMin);
					SisterAngle?.RemoveCrossPropertyError(Language.ValidationError_MaxLessThanMin);
				}

				// Equal values fail for either role, so HasValue alone is checked, and both
				// objects are marked.
				if ((AngleValue == SisterAngle?.AngleValue) && (IsMin.HasValue) && SisterAngle?.AngleValue != -100000)
				{
					SisterAngle?.AddCrossPropertyError(Language.ValidationError_MinMaxSame);
					AddError("FirstUnit", Language.ValidationError_MinMaxSame);
					retVal = false;
				}
				else
				{
					RemoveError("FirstUnit", Language.ValidationError_MinMaxSame);
					SisterAngle?.RemoveCrossPropertyError(Language.ValidationError_MinMaxSame);
				}
			}

			return retVal;
		}

		#endregion
	}
}
