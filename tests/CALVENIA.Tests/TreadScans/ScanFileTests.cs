/*
 * Builds tread scans in code and checks how TreadReader loads, analyses and renders them. Scan
 * makes a grid of heights in millimetres with grooves of chosen depths. Plain serialises that grid
 * with BaseFile's own writer, and Packed writes 16-bit heights in an LZ4 block behind a header
 * that carries the scan speed. The tests cover summer and winter groove depths, flipping, format
 * conversion, gap filling, the vertex buffer, refusal of bad ids or data, ROI region finding, and
 * loading from a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using K4os.Compression.LZ4;
using TreadReader;
using TreadReader.Geometry;
using TreadReader.Render;
using TreadReader.TyreAnalysis;
using Xunit;

namespace CALVENIA.Tests.TreadScans
{
    public class ScanFileTests
    {
        /// <summary>
        /// Every scan is 80 rows of 200 columns, and every test reads positions against these
        /// sizes.
        /// </summary>
        const int Rows = 80, Cols = 200;

        // 20 mm tread with 10-column grooves of the given depths, sloped shoulders, no data at the sides.
        static float[][] Scan(params float[] grooveDepths)
        {
            var data = new float[Rows][];
            for (int r = 0; r < Rows; r++)
            {
                data[r] = new float[Cols];
                // Columns 0–4 and 195–199 stay 0. The shoulders rise 0.4 mm per column from 16 at
                // column 5 and cap at 20 ten columns in, so column 15 is 20.
                for (int c = 5; c < Cols - 5; c++)
                    data[r][c] = System.Math.Min(20f, 16f + 0.4f * System.Math.Min(c - 5, Cols - 6 - c));
                // Groove g covers columns 30+40g to 39+40g, so the fourth groove is at 150–159; a
                // depth d leaves height 20 − d.
                for (int g = 0; g < grooveDepths.Length; g++)
                    for (int c = 30 + 40 * g; c < 40 + 40 * g; c++)
                        data[r][c] = 20f - grooveDepths[g];
            }
            return data;
        }

        static byte[] Plain(float[][] data)
        {
            var bf = new BaseFile(Rows, Cols);
            bf.MillimiterData.data = data;
            // Empty depth lists make the raw file carry only the height grid.
            return bf.GenerateRawData(new List<TreadDepth>(), new List<List<TreadDepth>>());
        }

        // Unprocessed 16-bit scan in an LZ4 block, with scan speed sum/denom.
        static byte[] Packed(float[][] data, uint speedSum)
        {
            var inner = new MemoryStream();
            var w = new BinaryWriter(inner);
            // The inner block holds an id, the row and column counts, and heights in hundredths as
            // shorts, so 16 mm is written as 1600.
            w.Write(0xffaaffbdu); w.Write(Rows); w.Write(Cols);
            foreach (var row in data) foreach (var v in row) w.Write((short)(v * 100));
            var src = inner.ToArray();
            var dst = new byte[LZ4Codec.MaximumOutputSize(src.Length)];
            int n = LZ4Codec.Encode(src, 0, src.Length, dst, 0, dst.Length);
            var outer = new MemoryStream();
            var o = new BinaryWriter(outer);
            // The outer header holds its own id, the compressed length, and the scan speed as a
            // sum over 100, so 3000 gives 30.
            o.Write(0xffaaffbfu); o.Write(n); o.Write(speedSum); o.Write(100u);
            o.Write(dst, 0, n);
            return outer.ToArray();
        }

        /// <summary>
        /// Depths are rounded to one decimal, so small analysis errors still compare equal.
        /// </summary>
        static double[] Depths(BaseFile f) => f.DepthsList.Select(d => System.Math.Round(d.depth, 1)).ToArray();

        [Fact]
        public void RawScan_PlainAndLz4_LoadFlipFillAndMeasureSummerAndWinter()
        {
            var plain = BaseFile.LoadRawFile(Plain(Scan(6, 6, 5, 4)));
            // Column 5 is the first shoulder column, at 16 mm.
            Assert.Equal(16f, plain.MillimiterData.data[3][5]);
            plain.SummerAnalysis();
            var tyre = new Tyre();
            plain.GetDepths(tyre);
            Assert.Equal(new double[] { 6, 6, 5, 4 }, tyre.Depths.Select(d => System.Math.Round(d, 1)));
            Assert.Equal(4, tyre.TopGroovePositions.Count);
            // With grooves of 6, 6, 5 and 4 mm, the tyre is classed Misaligned.
            Assert.Equal(TyreDefect.Misaligned, tyre.Defect);

            var raw = Packed(Scan(4, 5, 5, 5), 3000);
            // Flipping the raw bytes mirrors the columns, so the first shoulder moves from column
            // 5 to column 194 (199 − 5). The grooves 4, 5, 5, 5 are then read as 5, 5, 5, 4.
            BaseFile.FlipMMDataHorizontally(ref raw);
            var packed = BaseFile.LoadRawFile(raw);
            // A speed of 3000 over 100 is not flagged as slow.
            Assert.False(packed.slowScanSpeed);
            Assert.Equal(16f, packed.MillimiterData.data[0][Cols - 6]);
            packed.SummerAnalysis();
            Assert.Equal(new double[] { 5, 5, 5, 4 }, Depths(packed));

            // The packed scan converted by ConvertRawToFatRaw still loads with the same four
            // depths.
            var fat = BaseFile.LoadRawFile(BaseFile.ConvertRawToFatRaw(Packed(Scan(6, 6, 5, 4), 3000)));
            Assert.Equal(new double[] { 6, 6, 5, 4 }, Depths(fat));

            var gap = new Matrix<float>(1, 10);
            gap.data[0] = new float[] { 1, 2, 0, 0, 5, 6, 0, 0, 0, 0 };
            // The run of two zeros between 2 and 5 is filled linearly with 3 and 4. The trailing
            // zeros have no value to their right and stay 0.
            plain.ApplyFill(3, gap);
            Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6, 0, 0, 0, 0 }, gap.data[0]);

            // FromByteMatrix takes the height rows directly, with no raw file in between.
            var winter = BaseFile.FromByteMatrix(Scan(6, 6, 5, 4));
            winter.WinterAnalysis();
            // Winter analysis gives three depths here, 6, 6 and 4, not one per groove.
            Assert.Equal(new double[] { 6, 6, 4 }, Depths(winter));
        }

        [Fact]
        public void LoadedScan_GivesVertexBufferAndTriangleCount()
        {
            var scan = BaseFile.LoadRawFile(Plain(Scan(6, 6, 5, 4)));
            scan.SummerAnalysis();
            scan.ToVBOSummer();
            int rows = scan.MillimiterData.rows;
            // The loaded grid comes back 22 rows shorter, so 58 rows remain.
            Assert.Equal(Rows - 22, rows);
            // With 58 rows the count is 59 × 199 × 2 = 23482 triangles.
            Assert.Equal((rows + 1) * (Cols - 1) * 2, scan.TrianglesCount);
            // Each triangle has three vertices of eight floats each; the float at offset 6 carries
            // the colour code.
            Assert.Equal(scan.TrianglesCount * 3 * 8, scan.Vbo.Length);
            // first scan-row face of the first groove is coloured as a pass (2) at 6 mm
            Assert.Contains(scan.Vbo.Where((v, i) => i % 8 == 6), c => c == 2f);
        }

        [Fact]
        public void RawIds_UnknownOrTruncatedDataIsRefused()
        {
            var raw = Plain(Scan(5));
            Assert.True(BaseFile.IsValidRawId(raw));
            // The inner block's id, written little-endian as bd ff aa ff, is not accepted as a raw
            // id, and three bytes are too short to hold any id.
            Assert.False(BaseFile.IsValidRawId(new byte[] { 0xbd, 0xff, 0xaa, 0xff }));
            Assert.False(BaseFile.IsValidRawId(new byte[3]));
            // An unknown id or a file cut short by four bytes throws InvalidDataException.
            Assert.Throws<InvalidDataException>(() => BaseFile.LoadRawFile(new byte[] { 1, 2, 3, 4, 0, 0 }));
            Assert.Throws<InvalidDataException>(() => BaseFile.LoadRawFile(raw.Take(raw.Length - 4).ToArray()));
            var invalid = (byte[])raw.Clone();
            // Another unknown id, 0xffeeffdd, loads without throwing but leaves MillimiterData
            // null.
            BitConverter.GetBytes(0xffeeffddu).CopyTo(invalid, 0);
            Assert.Null(BaseFile.LoadRawFile(invalid).MillimiterData);
        }

        [Fact]
        public void Roi_GivesNoMoreRegionsThanAskedFor()
        {
            float[] profile = { 1, 1, 0, 0, 1, 1, 0, 0, 1, 1, 0, 0 };

            // The profile has three runs of ones, yet only two regions come back, (0, 2) and (4,
            // 6). The float and byte overloads agree.
            Assert.Equal(new[] { (0, 2), (4, 6) }, ROI.ROI_Simple(profile, 2, 2, 2).Select(r => (r.Start, r.End)));
            Assert.Equal(new[] { (0, 2), (4, 6) }, ROI.ROI_Simple(profile.Select(v => (byte)v).ToArray(), 2, 2, 2).Select(r => (r.Start, r.End)));
        }

        [Fact]
        public void Roi_RunToTheEndOfTheProfileStaysOneRegion()
        {
            float[] profile = { 0, 1, 1, 1, 1, 1 };

            // A run that reaches the last element comes back as one region, (1, 5).
            Assert.Equal(new[] { (1, 5) }, ROI.ROI_Simple(profile, 2, 1, 6).Select(r => (r.Start, r.End)));
        }

        [Fact]
        public void WinterScan_RegionWithoutGrooveHasDepthZero()
        {
            var winter = BaseFile.FromByteMatrix(Scan(6));
            winter.WinterAnalysis();
            // With a single groove, the winter analysis still gives three depths, and the two
            // regions without a groove read 0.
            Assert.Equal(new double[] { 6, 0, 0 }, Depths(winter));
        }

        [Fact]
        public void WinterScan_GrooveNearTheRightShoulderIsMeasured()
        {
            var data = Scan(6, 6);
            foreach (var row in data)
                for (int c = 164; c < 172; c++)
                    row[c] = 15f;
            var winter = BaseFile.FromByteMatrix(data);
            winter.WinterAnalysis();
            Assert.Equal(new double[] { 6, 6, 5 }, Depths(winter));
        }

        [Fact]
        public void RawScan_LoadedFromAPathIntoTheInstance()
        {
            // The scan goes to a random temporary file, which the finally block deletes.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllBytes(path, Packed(Scan(4), 3000));
            try
            {
                var scan = new BaseFile();
                // The instance overload fills this object instead of returning a new one. Column 5
                // holds 16 mm, and the packed header sets hasScanSpeedInfo.
                scan.LoadRawFile(path);
                Assert.Equal(16f, scan.MillimiterData.data[0][5]);
                Assert.True(scan.hasScanSpeedInfo);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
