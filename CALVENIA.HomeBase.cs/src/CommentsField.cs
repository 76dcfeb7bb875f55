/*
 * Holds per-record option flags, Ver, Plugin, a RefType value and a tire designation, and converts
 * them to and from JSON with DataContractJsonSerializer. Serialize writes every DataMember
 * property as one JSON object. DeSerialize also takes text of up to three parts joined by "<<>>":
 * a JSON object, then Ver, then Plugin, where the later parts overwrite the values the JSON
 * supplied.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace CALVENIA.HomeBase.cs
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CommentsField
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ScalesIsReverse { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseScalesOnVehicle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseCentreLineTool { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseTrailerBar { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseTowbarToolFullTrailer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseTowbarToolSemiTrailer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseFixedScales { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Ver { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Plugin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ReferenceType RefType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool SinglesidedSteerbox { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TireDesignation { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool FrameTrueVerticalBend { get; set; }

        /// <summary>
        /// Resets all fields to their defaults.
        /// </summary>
        public void Clear()
        {
            ScalesIsReverse = false;
            UseScalesOnVehicle = false;
            UseCentreLineTool = false;
            UseTrailerBar = false;
            UseTowbarToolFullTrailer = false;
            UseTowbarToolSemiTrailer = false;
            UseFixedScales = false;

            Ver = "";
            Plugin = "";
            RefType = ReferenceType.Unknown;
            SinglesidedSteerbox = false;
            TireDesignation = "";
            FrameTrueVerticalBend = false;
        }

        /// <summary>
        /// Copies every DataMember property; a property added to the class must also be added here,
        /// or DeSerialize will read it into the temporary object but never carry it over.
        /// </summary>
        private void CopyFrom(CommentsField source)
        {
            ScalesIsReverse = source.ScalesIsReverse;
            UseScalesOnVehicle = source.UseScalesOnVehicle;
            UseCentreLineTool = source.UseCentreLineTool;
            UseTrailerBar = source.UseTrailerBar;
            UseTowbarToolFullTrailer = source.UseTowbarToolFullTrailer;
            UseTowbarToolSemiTrailer = source.UseTowbarToolSemiTrailer;
            UseFixedScales = source.UseFixedScales;

            Ver = source.Ver;
            Plugin = source.Plugin;
            RefType = source.RefType;
            SinglesidedSteerbox = source.SinglesidedSteerbox;
            TireDesignation = source.TireDesignation;
            FrameTrueVerticalBend = source.FrameTrueVerticalBend;
        }

        /// <summary>
        /// The serializer writes UTF-8 and the StreamReader decodes UTF-8 by default; the output
        /// has no "&lt;&lt;&gt;&gt;" separators, so Ver and Plugin travel inside the JSON.
        /// </summary>
        public string Serialize()
        {
            MemoryStream ms = new MemoryStream();
            DataContractJsonSerializer sjs = new DataContractJsonSerializer(typeof(CommentsField));
            sjs.WriteObject(ms, this);
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Null, empty or whitespace-only input yields an empty array; otherwise empty parts are
        /// kept, so "x&lt;&lt;&gt;&gt;&lt;&lt;&gt;&gt;y" gives three elements with an empty middle
        /// one.
        /// </summary>
        private static string[] Split(string str)
        {   
            string separator = "<<>>";
            string[] strSeparator = new string[] { separator };

            if (string.IsNullOrWhiteSpace(str))
            {
                return new string[0];
            }
            else
            {
                return str.Split(strSeparator, StringSplitOptions.None);
            }            
        }

        /// <summary>
        /// An empty string returns with no change; for null or whitespace the empty array makes
        /// cmts[0] throw, and the catch leaves every field untouched. Malformed JSON does the same,
        /// because CopyFrom runs only after ReadObject succeeds.
        /// </summary>
        public void DeSerialize(string comment)
        {
            if (comment == "")
            {
                return;
            }

            try
            {
                string[] cmts = Split(comment);

                // A blank first part resets to defaults before Ver and Plugin are applied:
                // "<<>>A<<>>B" leaves all flags false, RefType Unknown, Ver "A" and Plugin "B".
                if (cmts[0].Trim() != "")
                {
                    MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(cmts[0].Trim()));
                    DataContractJsonSerializer sjs = new DataContractJsonSerializer(typeof(CommentsField));
                    CommentsField cmobj = sjs.ReadObject(ms) as CommentsField;
                    ms.Close();
                    this.CopyFrom(cmobj);
                }
                else
                {
                    Clear();
                }

                // Later parts win over the JSON: "{...}<<>>A" keeps the JSON's flags but replaces
                // its Ver with "A"; parts beyond the third are ignored.
                if (cmts.Length > 1)
                {
                    Ver = cmts[1].Trim();
                }

                if (cmts.Length > 2)
                {
                    Plugin = cmts[2].Trim();
                }
            }

            catch (Exception)
            {

            }
        }

    }
}
