using CALVENIA.HomeBase.cs;
using Xunit;

namespace CALVENIA.Tests.HomeBaseCs
{
    public class CommentsFieldTests
    {
        [Fact]
        public void OrderDetailComment_KeepsTheSettingsItWasGiven()
        {
            var detail = new OrderDetail
            {
                Comment = "",
                SoftwareVersion = "4.2.1",
                PluginTitle = "CamAligner",
                ReferenceType = ReferenceType.Parking,
                ScalesIsReverse = true,
                SinglesidedSteerbox = true,
                TireDesignation = "315/80R22.5",
                FrameTrueVerticalBend = true
            };

            var read = new OrderDetail { Comment = detail.Comment };

            Assert.Equal("4.2.1", read.SoftwareVersion);
            Assert.Equal("CamAligner", read.PluginTitle);
            Assert.Equal(ReferenceType.Axle, read.ReferenceType);
            Assert.True(read.ScalesIsReverse && read.SinglesidedSteerbox && read.FrameTrueVerticalBend);
            Assert.False(read.UseFixedScales);
            Assert.Equal("315/80R22.5", read.TireDesignation);
        }

        [Fact]
        public void DeSerialize_TakesVersionAndPluginAfterTheJsonAndIgnoresBadText()
        {
            var field = new CommentsField { Ver = "1", Plugin = "P" };
            field.DeSerialize("<<>>2.0<<>>LaserAM");
            Assert.Equal(ReferenceType.Unknown, field.RefType);
            Assert.Equal("2.0", field.Ver);
            Assert.Equal("LaserAM", field.Plugin);

            field.DeSerialize("{not json");
            Assert.Equal("2.0", field.Ver);
        }

        [Fact]
        public void DeSerialize_OfAnEmptyJsonPart_ResetsTheSteerboxSettingWithTheOthers()
        {
            var field = new CommentsField { SinglesidedSteerbox = true, UseFixedScales = true };
            field.DeSerialize("<<>>2.0<<>>TA180");
            Assert.False(field.UseFixedScales);
            Assert.False(field.SinglesidedSteerbox);
        }
    }
}
