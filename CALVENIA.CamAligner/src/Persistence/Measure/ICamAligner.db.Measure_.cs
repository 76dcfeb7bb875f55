/*
 * Static calculations over the before and after measurement frames of a vehicle's axles:
 * parallelism relative to the reference axle, frame parallelism as the spread of out-of-square
 * values, twin steer of secondary steered axles, and recomputation after toe is shifted by a
 * reference out-of-square difference. NaN marks a missing value; most results are written only
 * when their inputs are not NaN, leaving earlier values otherwise. Before and after axle lists are
 * paired by index, so the two frames must list axles in the same order.
 * Global.DbHandler.CurrentOrder selects between geometric and thrust formulas and between
 * single-sided and centred steerbox values.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Linq;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    using Math = System.Math;
	public static class FrameCalculator
	{
		/// <summary>
		/// Reference-relative axle parallelism is computed first, then the frame parallelism;
		/// neither uses the other's output.
		/// </summary>
		public static void CalculateParallelism( IMeasureFrame frameBefore, IMeasureFrame frameAfter)
        {
			CalculateRelativeRefParallelism(frameBefore, frameAfter);
			CalculateFrameParallelism(frameBefore, frameAfter);
        }

		public static void CalculateRelativeRefParallelism(IMeasureFrame frameBefore, IMeasureFrame frameAfter)
		{
			// The reference axle is the first one flagged; only non-reference axles with
			// HasParallelism get a value.
			var refAxleBefore = frameBefore.Axles.FirstOrDefault(x => x.ReferenceAxle);
			var noneRefAxlesBefore = frameBefore.Axles.Where(x => x.HasParallelism && !x.ReferenceAxle).ToList();

			var refAxleAfter = frameAfter.Axles.FirstOrDefault(x => x.ReferenceAxle);
			var noneRefAxlesAfter = frameAfter.Axles.Where(x => x.HasParallelism && !x.ReferenceAxle).ToList();

			var hasNoneRefAxleBefore = noneRefAxlesBefore.Any(x => !double.IsNaN(x.OutOfSquare));
			var hasNoneRefAxleAfter = noneRefAxlesAfter.Any(x => !double.IsNaN(x.OutOfSquare));

            // If only one frame has a reference axle, the other frame's reference out-of-square
            // becomes NaN below.
            if (refAxleBefore == null && refAxleAfter == null) { return; }

			// A BasicSteered reference uses half the toe difference instead of OutOfSquare. For
			// example, right toe 0.3 and left 0.1 give 0.1.
			var referenceOosBefore = refAxleBefore == null ? double.NaN : refAxleBefore.AxleType == AxleTypes.BasicSteered ? (refAxleBefore.RightWheel.Toe - refAxleBefore.LeftWheel.Toe) / 2 : refAxleBefore.OutOfSquare;
			var referenceOosAfter = refAxleAfter == null ? double.NaN : refAxleAfter.AxleType == AxleTypes.BasicSteered ? (refAxleAfter.RightWheel.Toe - refAxleAfter.LeftWheel.Toe) / 2 : refAxleAfter.OutOfSquare;
			// The after value is preferred and the before value is the fallback; only the thrust
			// formula uses it.
			var varValidatedReferenceOos = double.IsNaN(referenceOosAfter) ? referenceOosBefore : referenceOosAfter;


			// This loop fills before parallelism and also a provisional after parallelism from the
			// before axle's out-of-square. The second loop replaces that value wherever the after
			// axle has its own measurement, and it indexes the after list with the same i.
			if (hasNoneRefAxleBefore) { 
                for (int i = 0; i < noneRefAxlesBefore.Count; i++)
                {
                    if (!double.IsNaN(noneRefAxlesBefore[i].OutOfSquare))
                    {
						if (!double.IsNaN(referenceOosBefore))
						{
							// If ReferenceType is neither Geometric nor Thrust, nothing is
							// written.
							if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Geometric)
							{
								noneRefAxlesBefore[i].Parallelism = referenceOosBefore - noneRefAxlesBefore[i].OutOfSquare;
							}
							if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Thrust)
							{
								// Thrust example: reference 0.2, axle 0.05, validated reference
								// 0.1 gives 0.2 − 0.15 = 0.05, whereas geometric would give 0.15.
								noneRefAxlesBefore[i].Parallelism = referenceOosBefore - (noneRefAxlesBefore[i].OutOfSquare + varValidatedReferenceOos);
							}

						}
						if (!double.IsNaN(referenceOosAfter))
						{
							if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Geometric)
							{
								noneRefAxlesAfter[i].Parallelism = referenceOosAfter - noneRefAxlesBefore[i].OutOfSquare;
							}
							if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Thrust)
							{
								noneRefAxlesAfter[i].Parallelism = referenceOosAfter - (noneRefAxlesBefore[i].OutOfSquare + varValidatedReferenceOos);
							}
						}
                    }
                }
            }
			if (hasNoneRefAxleAfter)
            {
				for (int i = 0; i < noneRefAxlesAfter.Count; i++)
				{
					// The after reference is used when measured, otherwise the before reference;
					// with both NaN the axle is left unchanged.
					if (!double.IsNaN(noneRefAxlesAfter[i].OutOfSquare) && !double.IsNaN(referenceOosAfter))
                    {
						if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Geometric)
						{
							noneRefAxlesAfter[i].Parallelism = referenceOosAfter - noneRefAxlesAfter[i].OutOfSquare;
						}
						if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Thrust)
						{
							noneRefAxlesAfter[i].Parallelism = referenceOosAfter - (noneRefAxlesAfter[i].OutOfSquare + varValidatedReferenceOos);
						}
					}
					else if (!double.IsNaN(noneRefAxlesAfter[i].OutOfSquare) && !double.IsNaN(referenceOosBefore))
                    {
						if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Geometric)
						{
							noneRefAxlesAfter[i].Parallelism = referenceOosBefore - noneRefAxlesAfter[i].OutOfSquare;
						}
						if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Thrust)
						{
							noneRefAxlesAfter[i].Parallelism = referenceOosBefore - (noneRefAxlesAfter[i].OutOfSquare + varValidatedReferenceOos);
						}
					}
                }
            }
		}
		/// <summary>
		/// Frame parallelism is the spread max minus min of out-of-square across axles with
		/// HasParallelism, reference included; for example, 0.1, −0.05 and 0.02 give 0.15.
		/// </summary>
		private static void CalculateFrameParallelism(IMeasureFrame frameBefore, IMeasureFrame frameAfter)
        {
			var axlesBefore = frameBefore.Axles.Where(x => x.HasParallelism ).ToList();
			var axlesAfter = frameAfter.Axles.Where(x => x.HasParallelism ).ToList();

			// The before frame needs two measured axles. The after frame needs only one, because
			// missing after values are filled from before.
			var hasManyAxlesBefore = axlesBefore.Where(x => !double.IsNaN(x.OutOfSquare)).ToList().Count > 1;
			var hasOneAxlesAfter = axlesAfter.Where(x => !double.IsNaN(x.OutOfSquare)).ToList().Any();

			if (hasManyAxlesBefore)
			{
				var outOfSquares = new System.Collections.Generic.List<double>();
				for (int i = 0; i < axlesBefore.Count; i++)
                {
					if (!double.IsNaN(axlesBefore[i].OutOfSquare))
                    {
						outOfSquares.Add(axlesBefore[i].OutOfSquare);
                    }
                }
				if(outOfSquares.Count > 1)
                {
					frameBefore.Parallelism = Math.Abs(outOfSquares.Max() - outOfSquares.Min());
                }
			}
			
			if (hasOneAxlesAfter)
            {
				var outOfSquares = new System.Collections.Generic.List<double>();

				// The bound is the before count and both lists are indexed by i. Each axle
				// contributes its after value, or its before value when after is NaN; for example,
				// after 0.04 and a fallback of −0.02 give 0.06.
				for (int i = 0; i < axlesBefore.Count; i++)
                {
					if (double.IsNaN(axlesAfter[i].OutOfSquare))
                    {
						if (!double.IsNaN(axlesBefore[i].OutOfSquare))
                        {
							outOfSquares.Add(axlesBefore[i].OutOfSquare);
                        }
                    }
					else if(!double.IsNaN(axlesAfter[i].OutOfSquare))
                    {
						outOfSquares.Add(axlesAfter[i].OutOfSquare);
					}
                }
				if (outOfSquares.Count > 1)
				{
					frameAfter.Parallelism = Math.Abs(outOfSquares.Max() - outOfSquares.Min());
				}
			}
		}

		/// <summary>
		/// For each non-primary steered axle: single-sided takes one wheel's toe difference to the
		/// primary axle, RightSteer picking the side. Otherwise it is the primary Steerbox minus
		/// this axle's half toe difference; for example, 0.1 − (0.3 − 0.1)/2 = 0.
		/// </summary>
		public static void CalculateTwinSteer(IMeasureFrame frameBefore, IMeasureFrame frameAfter, bool RightSteer)
		{
			var frameBeforeSteeredAxle = frameBefore.Axles.FirstOrDefault(x => x.PrimarySteered);
			var frameAfterSteeredAxle = frameAfter.Axles.FirstOrDefault(x => x.PrimarySteered);

			var axlesBefore = frameBefore.Axles.Where(x => x.Steered && !x.PrimarySteered).ToList();
			var axlesAfter = frameAfter.Axles.Where(x => x.Steered && !x.PrimarySteered).ToList();
			// Skipped when there is no primary steered axle or no secondary steered axle.
			if (frameBeforeSteeredAxle != null && axlesBefore.Count > 0)
			{
				foreach (var axle in axlesBefore)
				{
					if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
					{
						if (RightSteer)
						{
							axle.TwinSteer = frameBeforeSteeredAxle.RightWheel.Toe - axle.RightWheel.Toe; ;
						}
						else
						{
							axle.TwinSteer = frameBeforeSteeredAxle.LeftWheel.Toe - axle.LeftWheel.Toe;
						}
					}
					else
					{
						axle.TwinSteer = frameBeforeSteeredAxle.Steerbox - ((axle.RightWheel.Toe - axle.LeftWheel.Toe) / 2);
					}
				}
			}
			if (frameAfterSteeredAxle != null && axlesAfter.Count > 0)
			{
				foreach (var axle in axlesAfter)
				{
					if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
					{
						if (RightSteer)
						{
							axle.TwinSteer = frameAfterSteeredAxle.RightWheel.Toe - axle.RightWheel.Toe;
						}
						else
						{
							axle.TwinSteer = frameAfterSteeredAxle.LeftWheel.Toe - axle.LeftWheel.Toe;
						}
					}
					else
					{
						axle.TwinSteer = frameAfterSteeredAxle.Steerbox - ((axle.RightWheel.Toe - axle.LeftWheel.Toe) / 2);
					}
				}
			}
		}
		/// <summary>
		/// Derives OutOfSquare, Steerbox and TotalToe from the two wheel toes. Steered axles whose
		/// type is not NonSteered get NaN out-of-square, and non-primary axles get NaN steerbox.
		/// </summary>
		private static void RecalculateAxle(IMeasureVehicle vehicle, IMeasureAxle axle)
        {
			if (!axle.Steered || axle.AxleType == AxleTypes.NonSteered)
			{
				axle.OutOfSquare = (axle.RightWheel.Toe - axle.LeftWheel.Toe) / 2;
			}
			else
			{
				axle.OutOfSquare = double.NaN;
			}
			if (axle.PrimarySteered)
			{
				if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
				{
					// The single-sided steerbox takes the toe of the driver's side wheel.
					if (vehicle.RightHandDrive)
					{
						axle.Steerbox = axle.RightWheel.Toe;
					}
					else
					{
						axle.Steerbox = axle.LeftWheel.Toe;
					}
				}
				else
				{
					axle.Steerbox = (axle.RightWheel.Toe - axle.LeftWheel.Toe) / 2;
				}
			}
			else
			{
				axle.Steerbox = double.NaN;
			}			
			// NaN if either toe is NaN.
			axle.TotalToe  = axle.LeftWheel.Toe + axle.RightWheel.Toe;
		}
		public static void RecalculateWithNewAxleRef(IMeasureVehicle vehicle, IMeasureFrame frameBefore, IMeasureFrame frameAfter, double RefOOSDiff)
		{

			// Despite its name, this list holds frameBefore's non-reference axles and the next
			// list holds frameAfter's; the loop pairs them by index. The loop bound is the before
			// count, so the after frame needs at least as many non-reference axles.
			var frameAfterNoneRefAxle = frameBefore.Axles.Where(x => !x.ReferenceAxle).ToList();
			var frameBeforeNoneRefAxle = frameAfter.Axles.Where(x => !x.ReferenceAxle).ToList();

			for (int i = 0;i < frameAfterNoneRefAxle.Count;i++ )
            {
				var axleBefore = frameAfterNoneRefAxle[i];
				var axleAfter = frameBeforeNoneRefAxle[i];
				//ignore reference axle, stop axle
				if (!double.IsNaN(axleAfter.LeftWheel.Toe))
				{
					// Shifting left up and right down by d lowers out-of-square by d. For example,
					// L 0.1 and R 0.3 with d 0.05 become 0.15 and 0.25, and out-of-square goes
					// from 0.1 to 0.05.
					axleAfter.LeftWheel.Toe = axleAfter.LeftWheel.Toe + RefOOSDiff;
					axleAfter.RightWheel.Toe = axleAfter.RightWheel.Toe - RefOOSDiff;
					RecalculateAxle(vehicle, axleAfter);
				}
				//if not with after axle recalculate from before
				else if(!double.IsNaN(axleBefore.LeftWheel.Toe))
                {
					// With no after measurement, the after toes are rebuilt from the before ones:
					// the before frame's RefOutOfSquare is removed and the new difference applied.
					// Axles missing in both frames stay as they are.
					axleAfter.LeftWheel.Toe = axleBefore.LeftWheel.Toe - frameBefore.RefOutOfSquare + RefOOSDiff;
					axleAfter.RightWheel.Toe = axleBefore.RightWheel.Toe + frameBefore.RefOutOfSquare - RefOOSDiff;
					RecalculateAxle(vehicle, axleAfter);
				}
            }
		}
		public static void RecalculateWithNewAxleRef(IMeasureVehicle vehicle, IMeasureAxle axle, double RefOOSDiff)
		{
			// The reference axle and unmeasured axles are left untouched.
			if (!double.IsNaN(axle.LeftWheel.Toe) && !axle.ReferenceAxle)
			{
				axle.LeftWheel.Toe = axle.LeftWheel.Toe + RefOOSDiff;
				axle.RightWheel.Toe = axle.RightWheel.Toe - RefOOSDiff;
				RecalculateAxle(vehicle, axle);
			}
		}
	}
}
