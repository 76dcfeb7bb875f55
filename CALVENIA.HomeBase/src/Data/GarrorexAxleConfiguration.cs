/*
 * Builds ready-made AxleConfiguration objects for three Garrorex wheeled vehicles. Each method
 * creates a fresh object with one frame whose axles are numbered from 1 upward in list order, and
 * all axles are marked as driven. The variants differ only in axle count and axle types: 6x6 has
 * one front and two rear axles, 8x8 has two front and two rear, and 8x8TAG swaps the last rear
 * axle for a tag axle. The class holds no state, so any instance gives equal results.
 */
using System;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Data
{
	internal class GarrorexAxleConfiguration
	{
		#region Constructor
		public GarrorexAxleConfiguration()
		{
		}
		#endregion

		#region Class Configurations
		/// <summary>
		/// 6x6 provides the configuration for a 6x6 Garrorex
		/// </summary>
		/// <returns>An AxleConfiguration settings item</returns>
		public AxleConfiguration Garrorex6x6()
		{
			AxleConfiguration answer = new AxleConfiguration();
			answer.Frames = new List<FrameType>();
			FrameType frame1 = new FrameType();
			// The frame goes into answer.Frames before its Axles list exists; this works because
			// the list holds the same object, so axles added later show through answer.Frames[0].
			answer.Frames.Add(frame1);
			frame1.Axles = new List<AxleType>();
			// Name and Model get the same string, which is also the only text telling the variants
			// apart.
			answer.Name = "6x6";
			answer.Manufacturer = "Garrorex";
			answer.Model = "6x6";
			answer.VehicleType = VehicleTypes.Wheeled;

			AxleType axle1 = new AxleType();
			axle1.AxleNo = 1;
			axle1.Driven = true;
			// Axle 1 is typed FrontAxle in every configuration, while the second front axle of the
			// 8x8 models uses Front instead.
			axle1.Type = AxleTypes.FrontAxle;
			frame1.Axles.Add(axle1);

			AxleType axle2 = new AxleType();
			axle2.AxleNo = 2;
			axle2.Driven = true;
			axle2.Type = AxleTypes.Rear;
			frame1.Axles.Add(axle2);

			AxleType axle3 = new AxleType();
			axle3.AxleNo = 3;
			axle3.Driven = true;
			axle3.Type = AxleTypes.Rear;
			frame1.Axles.Add(axle3);
			
			return answer;
		}

		/// <summary>
		/// 8x8 provides the configuration for a 8x8 Garrorex
		/// </summary>
		/// <returns>An AxleConfiguration settings item</returns>
		public AxleConfiguration Garrorex8x8()
		{
			AxleConfiguration answer = new AxleConfiguration();
			answer.Frames = new List<FrameType>();
			FrameType frame1 = new FrameType();
			answer.Frames.Add(frame1);
			frame1.Axles = new List<AxleType>();
			answer.Name = "8x8";
			answer.Manufacturer = "Garrorex";
			answer.Model = "8x8";
			answer.VehicleType = VehicleTypes.Wheeled;

			AxleType axle1 = new AxleType();
			axle1.AxleNo = 1;
			axle1.Driven = true;
			axle1.Type = AxleTypes.FrontAxle;
			frame1.Axles.Add(axle1);

			AxleType axle2 = new AxleType();
			axle2.AxleNo = 2;
			axle2.Driven = true;
			// With this Front axle the 8x8 layout is two front and two rear axles, giving four
			// driven axles against three in the 6x6.
			axle2.Type = AxleTypes.Front;
			frame1.Axles.Add(axle2);

			AxleType axle3 = new AxleType();
			axle3.AxleNo = 3;
			axle3.Driven = true;
			axle3.Type = AxleTypes.Rear;
			frame1.Axles.Add(axle3);

			AxleType axle4 = new AxleType();
			axle4.AxleNo = 4;
			axle4.Driven = true;
			axle4.Type = AxleTypes.Rear;
			frame1.Axles.Add(axle4);

			return answer;
		}

		/// <summary>
		/// 8x8 provides the configuration for a 8x8 TAG Garrorex
		/// </summary>
		/// <returns>An AxleConfiguration settings item</returns>
		public AxleConfiguration Garrorex8x8TAG()
		{
			AxleConfiguration answer = new AxleConfiguration();
			answer.Frames = new List<FrameType>();
			FrameType frame1 = new FrameType();
			answer.Frames.Add(frame1);
			frame1.Axles = new List<AxleType>();
			answer.Name = "8x8TAG";
			answer.Manufacturer = "Garrorex";
			answer.Model = "8x8TAG";
			answer.VehicleType = VehicleTypes.Wheeled;
			
			AxleType axle1 = new AxleType();
			axle1.AxleNo = 1;
			axle1.Driven = true;
			axle1.Type = AxleTypes.FrontAxle;
			frame1.Axles.Add(axle1);

			AxleType axle2 = new AxleType();
			axle2.AxleNo = 2;
			axle2.Driven = true;
			axle2.Type = AxleTypes.Front;
			frame1.Axles.Add(axle2);

			AxleType axle3 = new AxleType();
			axle3.AxleNo = 3;
			axle3.Driven = true;
			axle3.Type = AxleTypes.Rear;
			frame1.Axles.Add(axle3);

			AxleType axle4 = new AxleType();
			axle4.AxleNo = 4;
			axle4.Driven = true;
			// Using Tag for axle 4 is the only difference from Garrorex8x8 apart from the Name and
			// Model strings.
			axle4.Type = AxleTypes.Tag;
			frame1.Axles.Add(axle4);

			return answer;
		}

		#endregion //Class Configurations
	}
}
