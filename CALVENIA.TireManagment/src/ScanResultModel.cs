/*
 * Carries one tread scan result: depth readings, optional image bytes and a diagnostic value.
 */
using CALVENIA.HomeBase.cs;
using System.Collections.Generic;

namespace CALVENIA.TireManagment
{
    public class ScanResultModel
    {
        public List<double> ScanValues { get; set; }
        public byte[] ScanImageData { get; set; }
        public TireDiagnostics TireDiagnostic { get; set; }
    }
}
