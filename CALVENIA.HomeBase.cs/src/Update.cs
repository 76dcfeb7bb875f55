using System;
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Updates table: the version of a module.
    /// </summary>
    public class Update
    {
        public Update()
        {
        }

        public int UpdateId { get; set; }
        public string ModuleName { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Release { get; set; }
        public int Build { get; set; }
        public DateTime DateOfUpdate { get; set; }

        /// <summary>
        /// Major.Minor.Release.Build as one version.
        /// </summary>
        public Version Version => new Version(Major, Minor, Release, Build);
    }
}
