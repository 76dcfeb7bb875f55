/*
 * Builds the predefined axle layouts as AxleConfiguration objects. Each public method creates a
 * new configuration, adds one or two FrameType entries, and fills each frame with AxleType entries
 * numbered from 1 within that frame. The bus, van and one-axle trailer builders start from a truck
 * or semi-trailer builder and then change Name and VehicleType. That works because every builder
 * returns a fresh object graph, so nothing is cached or shared between calls and callers may edit
 * any result freely. GetAllStandardConfigurations calls the builders in a fixed order to produce
 * the catalogue list.
 */
using System;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly; it has no fields, so
    /// any instance gives the same results and calls need no particular order.
    /// </summary>
    class CalveniaStandardAxleConfiguration
    {
        /// <summary>
        /// Two-axle truck layout on one frame: axle 1 undriven with Type 0, axle 2 driven with Type
        /// 2; the bus and van 4x2 builders start from this result.
        /// </summary>
        public AxleConfiguration CalveniaTruck4x2()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            // The Axles list must exist before the first frame.Axles.Add below.
            frame.Axles = new List<AxleType>();

            configuration.Name = "4x2";
            // Manufacturer and Model stay empty strings in every standard layout built here,
            // including those that reuse another builder.
            configuration.Manufacturer = "";
            configuration.Model = "";
            // VehicleType 1 is shared by all seven truck builders; the bus and van builders
            // overwrite it on their copies.
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            // AxleNo counts from 1 within a frame, in the order the axles are added to its list.
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = true;
            // Axle 2 is the only driven axle in this layout; Type 2 is also the Type every
            // semi-trailer and trailer axle uses.
            axle.Type = 2;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Same first two axles as CalveniaTruck4x2, plus an undriven axle 3 with Type 2 and
        /// IsParallel set true; the 6x4 builder differs only in axle 3's Driven and IsParallel
        /// values.
        /// </summary>
        public AxleConfiguration CalveniaTruck6x2()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "6x2";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = true;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = false;
            // IsParallel is set only on axle 3 here; axles 1 and 2 keep whatever default AxleType
            // gives them.
            axle.IsParallel = true;
            axle.Type = 2;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Identical to CalveniaTruck6x2 except for the name and axle 3's Type; CalveniaBus6x2Tag
        /// builds on this method.
        /// </summary>
        public AxleConfiguration CalveniaTruck6x2Tag()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "6x2 TAG";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = true;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = false;
            axle.IsParallel = true;
            // Type 3 instead of 2 on the last axle is the one change from the plain 6x2 layout,
            // and the same change separates 8x2 from 8x2 TAG.
            axle.Type = 3;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Three axles like CalveniaTruck6x2, but axle 3 is driven and IsParallel is false, so
        /// axles 2 and 3 form the driven pair; CalveniaBus6x4 reuses this result.
        /// </summary>
        public AxleConfiguration CalveniaTruck6x4()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "6x4";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = true;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            // Driven true on a second axle is what separates this layout from 6x2.
            axle.Driven = true;
            axle.IsParallel = false;
            axle.Type = 2;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Four axles on one frame: axle 1 Type 0, axle 2 undriven Type 1, axle 3 driven Type 2
        /// with IsParallel false, axle 4 undriven Type 2 with IsParallel true.
        /// </summary>
        public AxleConfiguration CalveniaTruck8x2()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "8x2";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            // Type 1 appears only on axle 2 of the three four-axle truck builders.
            axle.Type = 1;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = true;
            axle.IsParallel = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 4;
            axle.Driven = false;
            axle.IsParallel = true;
            axle.Type = 2;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Matches CalveniaTruck8x2 except for the name and axle 4's Type, which is 3 rather than
        /// 2.
        /// </summary>
        public AxleConfiguration CalveniaTruck8x2Tag()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "8x2 TAG";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 1;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = true;
            axle.IsParallel = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 4;
            axle.Driven = false;
            axle.IsParallel = true;
            axle.Type = 3;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// Differs from CalveniaTruck8x2 only in axle 4 being driven, so axles 3 and 4 are both
        /// driven.
        /// </summary>
        public AxleConfiguration CalveniaTruck8x4()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "8x4";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 1;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 1;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = true;
            axle.IsParallel = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 4;
            // Second driven axle; together with axle 3 this gives the two driven axles of the
            // layout.
            axle.Driven = true;
            axle.IsParallel = true;
            axle.Type = 2;
            frame.Axles.Add(axle);
            return configuration;
        }

        /// <summary>
        /// One frame with a single undriven Type 2 axle; CalveniaTrailer1Axle takes this result and
        /// changes only its VehicleType.
        /// </summary>
        public AxleConfiguration CalveniaSemiTrailer1Axle()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "1 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            // Semi-trailer builders use VehicleType 3 and carry no Type 0 axle; all their axles
            // are Type 2.
            configuration.VehicleType = 3;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            return configuration;
        }

        /// <summary>
        /// Same pattern as the one-axle semi-trailer with a second identical undriven Type 2 axle
        /// on the same frame, numbered 2.
        /// </summary>
        public AxleConfiguration CalveniaSemiTrailer2Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "2 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 3;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            return configuration;
        }

        /// <summary>
        /// Three identical undriven Type 2 axles on one frame, numbered 1 to 3.
        /// </summary>
        public AxleConfiguration CalveniaSemiTrailer3Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "3 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 3;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            return configuration;
        }

        /// <summary>
        /// Four identical undriven Type 2 axles on one frame, numbered 1 to 4.
        /// </summary>
        public AxleConfiguration CalveniaSemiTrailer4Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame = new FrameType();
            configuration.Frames.Add(frame);
            frame.Axles = new List<AxleType>();

            configuration.Name = "4 Axles";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 3;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 3;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 4;
            axle.Driven = false;
            axle.Type = 2;
            frame.Axles.Add(axle);

            return configuration;
        }


        /// <summary>
        /// The returned object comes from CalveniaSemiTrailer1Axle, which builds a new one per
        /// call, so switching VehicleType to 2 affects no other configuration; the Name set here
        /// equals the one already carried.
        /// </summary>
        public AxleConfiguration CalveniaTrailer1Axle()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration = CalveniaSemiTrailer1Axle();
            configuration.Name = "1 AXLES";
            configuration.VehicleType = 2;
            return configuration;
        }

        /// <summary>
        /// Two frames with one undriven Type 2 axle each; AxleNo restarts at 1 in the second frame,
        /// so AxleNo alone does not tell the two axles apart, their frame does.
        /// </summary>
        public AxleConfiguration CalveniaTrailer2Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame1 = new FrameType();
            FrameType frame2 = new FrameType();
            configuration.Frames.Add(frame1);
            configuration.Frames.Add(frame2);

            frame1.Axles = new List<AxleType>();
            frame2.Axles = new List<AxleType>();

            configuration.Name = "2 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            // VehicleType 2 is shared by all four trailer builders, while the semi-trailer
            // builders use 3.
            configuration.VehicleType = 2;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame1.Axles.Add(axle);
            // Each frame gets its own AxleType instance, so a change to the axle through
            // one frame does not show through the other.
            frame2.Axles.Add(new AxleType { AxleNo = 1, Driven = false, Type = 2 });

            return configuration;
        }

        /// <summary>
        /// The axles are split unevenly: frame1 holds one axle, frame2 holds two numbered 1 and 2,
        /// three in total.
        /// </summary>
        public AxleConfiguration CalveniaTrailer3Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame1 = new FrameType();
            FrameType frame2 = new FrameType();
            configuration.Frames.Add(frame1);
            configuration.Frames.Add(frame2);

            frame1.Axles = new List<AxleType>();
            frame2.Axles = new List<AxleType>();

            configuration.Name = "3 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 2;

            AxleType axle = new AxleType();
            // As in the two- and four-axle trailers, each frame gets its own AxleType instance
            // here, so editing one frame's axle leaves the other frame unchanged.
            AxleType axle2 = new AxleType();

            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame1.Axles.Add(axle);

            axle2.AxleNo = 1;
            axle2.Driven = false;
            axle2.Type = 2;
            frame2.Axles.Add(axle2);

            // A new instance is assigned before setting fields; changing the old object instead
            // would also change axle 1 already stored in frame1.
            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 2;
            frame2.Axles.Add(axle);

            return configuration;
        }

        /// <summary>
        /// Each frame lists axles 1 and 2, giving four in total, and each frame holds its own
        /// axle instances.
        /// </summary>
        public AxleConfiguration CalveniaTrailer4Axles()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame1 = new FrameType();
            FrameType frame2 = new FrameType();
            configuration.Frames.Add(frame1);
            configuration.Frames.Add(frame2);

            frame1.Axles = new List<AxleType>();
            frame2.Axles = new List<AxleType>();

            configuration.Name = "4 AXLES";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 2;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame1.Axles.Add(axle);
            // frame2 gets its own instance; an edit made through one frame does not show in the other.
            frame2.Axles.Add(new AxleType { AxleNo = 1, Driven = false, Type = 2 });

            // A new instance again, since editing the existing object would turn frame1's axle 1
            // into axle 2.
            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = false;
            axle.Type = 2;
            frame1.Axles.Add(axle);
            // Own instance for frame2, the same as axle 1 above.
            frame2.Axles.Add(new AxleType { AxleNo = 2, Driven = false, Type = 2 });


            return configuration;
        }

        /// <summary>
        /// Two frames: frame1 carries the same two axles as CalveniaTruck4x2, frame2 one undriven
        /// Type 2 axle numbered 1; VehicleType 4 is used by no other builder here.
        /// </summary>
        public AxleConfiguration CalveniaArticulated6x2()
        {
            AxleConfiguration configuration = new AxleConfiguration();
            configuration.Frames = new List<FrameType>();

            FrameType frame1 = new FrameType();
            FrameType frame2 = new FrameType();
            configuration.Frames.Add(frame1);
            configuration.Frames.Add(frame2);

            frame1.Axles = new List<AxleType>();
            frame2.Axles = new List<AxleType>();

            configuration.Name = "Articulated 6x2";
            configuration.Manufacturer = "";
            configuration.Model = "";
            configuration.VehicleType = 4;

            AxleType axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 0;
            frame1.Axles.Add(axle);

            axle = new AxleType();
            axle.AxleNo = 2;
            axle.Driven = true;
            axle.Type = 2;
            frame1.Axles.Add(axle);

            // Numbering restarts at 1 because this axle belongs to frame2, not to frame1's
            // sequence.
            axle = new AxleType();
            axle.AxleNo = 1;
            axle.Driven = false;
            axle.Type = 2;
            frame2.Axles.Add(axle);

            return configuration;
        }

        /// <summary>
        /// Reuses the truck layout unchanged and sets only Name and VehicleType 0; because
        /// CalveniaTruck4x2 returns a new object, the truck entry in the catalogue keeps its own
        /// name and type.
        /// </summary>
        public AxleConfiguration CalveniaBus4x2()
        {
            AxleConfiguration configuration = CalveniaTruck4x2();
            configuration.Name = "Bus 4x2";
            configuration.VehicleType = 0;
            return configuration;
        }

        /// <summary>
        /// Same approach on the 6x2 TAG truck, so axle 3 keeps Type 3 and IsParallel true.
        /// </summary>
        public AxleConfiguration CalveniaBus6x2Tag()
        {
            AxleConfiguration configuration = CalveniaTruck6x2Tag();
            configuration.Name = "Bus 6x2Tag";
            configuration.VehicleType = 0;
            return configuration;
        }

        /// <summary>
        /// Bus version of CalveniaTruck6x4, keeping its two driven axles.
        /// </summary>
        public AxleConfiguration CalveniaBus6x4()
        {
            AxleConfiguration configuration = CalveniaTruck6x4();
            configuration.Name = "Bus 6x4";
            configuration.VehicleType = 0;
            return configuration;
        }

        /// <summary>
        /// Van version of CalveniaTruck4x2; VehicleType 7 is used by no other builder.
        /// </summary>
        public AxleConfiguration CalveniaVan4x2()
        {
            AxleConfiguration configuration = CalveniaTruck4x2();
            configuration.Name = "Van 4x2";
            configuration.VehicleType = 7;
            return configuration;
        }

        /// <summary>
        /// Builds a fresh list of new configurations on every read. CalveniaSemiTrailer4Axles and
        /// CalveniaTrailer1Axle are not listed here, so they appear only when called directly.
        /// </summary>
        public List<AxleConfiguration> GetAllStandardConfigurations
        {
            get
            {
                // Entries follow the initializer order: seven trucks, three buses, the articulated
                // layout, three semi-trailers, three trailers, then the van, 18 in all; each entry
                // is its own object, so editing one leaves the others and later reads unchanged.
                List<AxleConfiguration> configurations = new List<AxleConfiguration>
                {
                    CalveniaTruck4x2(),
                    CalveniaTruck6x2(),
                    CalveniaTruck6x2Tag(),
                    CalveniaTruck6x4(),
                    CalveniaTruck8x2(),
                    CalveniaTruck8x2Tag(),
                    CalveniaTruck8x4(),

                    CalveniaBus4x2(),
                    CalveniaBus6x2Tag(),
                    CalveniaBus6x4(),

                    CalveniaArticulated6x2(),

                    CalveniaSemiTrailer1Axle(),
                    CalveniaSemiTrailer2Axles(),
                    CalveniaSemiTrailer3Axles(),

                    CalveniaTrailer2Axles(),
                    CalveniaTrailer3Axles(),
                    CalveniaTrailer4Axles(),

                    CalveniaVan4x2()
                };

                return configurations;
            }
        }
    }
}
