/*
 * Adjusts a flash value and a density level between calls. CalcNewFlash scales the flash
 * exponentially toward a wanted swell and picks a density from a segment count, while MarkerSearch
 * instead steps through three preset flash values. SetFixedFlash freezes the values that GetFlash
 * and GetDensity return until ReleaseFixedFlash, but the current values keep being updated
 * underneath.
 */
using System;
namespace CallaRio.CameraController.Adapter.Modules.Controllers
{
    internal class FlashController
    {
        private bool _fixedFlash;
        private int _currentFlash;
        private byte _currentDensity;
        private int _fixedFlashValue;
        private byte _fixedDensity;
        private int[] _flashTable;
        private int _flashIndex;
        private int _wantedSwell;
        private double _flashGain;
        
        public FlashController()
        {
            // With a gain of 0, the exponent in CalcFlash is 0, so CalcNewFlash leaves the flash
            // at 40 until SetFlashGain is called.
            Init(0, 0.0);
        }
        public FlashController(int wantedSwell, double flashGain)
        {
            Init(wantedSwell, flashGain);
        }
        public void Init(int wantedSwell, double flashGain)
        {
            this._fixedFlash = false;
            this._wantedSwell = wantedSwell;
            this._flashGain = flashGain;
            this._currentFlash = 40;
            this._currentDensity = 0; //store images with dens factor 1
            this._flashTable = new int[] { 40, 283, 2000 };
            this._flashIndex = 0;
        }
        public int GetFlash()
        {
            if (this._fixedFlash)
            {
                return this._fixedFlashValue;
            }
            return this._currentFlash;
        }
        public byte GetDensity()
        {
            if (this._fixedFlash)
            {
                return this._fixedDensity;
            }
            return this._currentDensity;
        }
        public int GetWantedSwell()
        {
            return this._wantedSwell;
        }
        public void CalcNewFlash(double swell, double z, int segments)
        {
            this._currentFlash = CalcFlash(this._currentFlash, swell, z);
            this._currentDensity = CalcNewDensity(segments, this._currentDensity);
            // Resets the preset index so the next MarkerSearch starts again at the first table
            // entry, 40.
            this._flashIndex = 0;
            return;
        }
        public void SetFixedFlash()
        {
            this.SetFixedFlash(this._currentFlash, this._currentDensity);
        }
        public void SetFixedFlash(int flash, byte density)
        {
            // A second call while fixed is ignored, so the first frozen values stay in effect
            // until ReleaseFixedFlash.
            if (this._fixedFlash)
            {
                return;
            }
            this._fixedFlash = true;
            this._fixedFlashValue = flash;
            this._fixedDensity = density;
        }
        public void ReleaseFixedFlash()
        {
            this._fixedFlash = false;
        }
        /// <summary>
        /// Uses the current index, then advances and wraps it, so successive calls give 40, 283,
        /// 2000, 40 and so on, each with density 0.
        /// </summary>
        public void MarkerSearch()
        {
            this._currentFlash = this._flashTable[this._flashIndex];
            ++this._flashIndex;
            this._currentDensity = 0;
            if (this._flashIndex == this._flashTable.Length)
            {
                this._flashIndex = 0;
            }
            return;
        }
        public void SetFlashGain(double gain)
        {
            this._flashGain = gain;
        }
        private byte CalcNewDensity(int segments, byte oldDensity)
        {
            // The count is scaled by the old level: value = segments × 2^oldDensity. In the narrow
            // 50–52, 100–104 and 200–208 bands, the lower level is kept only if it was already the
            // old level. For example, segments 26 at density 1 gives 52 and stays at 1, while 51
            // at density 0 stays at 0. Negative values fall through to 0.
            int value = segments << oldDensity;
            byte newDensity = 0;
            if ((0 <= value) && (value <= 49))
            {
                newDensity = 0;
            }
            else
            if ((50 <= value) && (value <= 52))
            {
                newDensity = (byte)(oldDensity != 0 ? 1 : 0);
            }
            else
            if ((53 <= value) && (value <= 99))
            {
                newDensity = 1;
            }
            else
            if ((100 <= value) && (value <= 104))
            {
                newDensity = (byte)(oldDensity != 1 ? 2 : 1);
            }
            else
            if ((105 <= value) && (value <= 199))
            {
                newDensity = 2;
            }
            else
            if ((200 <= value) && (value <= 208))
            {
                newDensity = (byte)(oldDensity != 2 ? 3 : 2);
            }
            else
            if (209 <= value)
            {
                newDensity = 3;
            }
            return (newDensity);
        }
        private int CalcFlash(int oldFlash, double swell, double z)
        {
            double newFlash;
            // flash = oldFlash × exp((wantedSwell − swell) × gain × zEffect), clamped to [1, 3300]
            // and rounded. Example: wanted 100, swell 80, gain 20 and z = 0 give exp(400 ×
            // 0.0025049) ≈ 2.72, so a flash of 40 becomes about 109.
            newFlash = (this._wantedSwell - swell) * this._flashGain;
            newFlash *= CalcZFlashEffect(z);
            newFlash = System.Math.Exp(newFlash);
            newFlash *= oldFlash;
            if (newFlash > 3300.0)
            {
                newFlash = 3300.0;
            }
            else
            if (newFlash < 1.0)
            {
                newFlash = 1.0;
            }
            return (Convert.ToInt32(newFlash));
        }
        private double CalcZFlashEffect(double z)
        {
            // Cubic in z × 1000 with fixed coefficients; at z = 0 it returns its constant term,
            // about 0.0025.
            double res = 0.002504913520668772 + 1.310961367870566E-06 * z * 1000
                    - 1.551765297085667E-10 * System.Math.Pow(z * 1000, 2)
                    + 5.097971283903881E-15 * System.Math.Pow(z * 1000, 3);
            return res;
        }
    }
}
