/*
 * Represents one vehicle category as an id, a display name and an optional icon loaded from an
 * embedded resource. A dispose pattern releases that icon.
 */
using System;
using System.Drawing;

namespace CALVENIA.TAsync
{
    public class VehicleType
    {
        private Image _image;
        private int _Id;
        private string _Name;
        private bool disposed;


        public VehicleType(string imageResourceName, int id, string Name)
        {
            _Id = id;
            _Name = Name;
            
            if (imageResourceName != null &&
                imageResourceName.Length != 0)
            {
                // The icon is read from the manifest resources of the assembly of the object's
                // runtime type. A null or empty resource name leaves Image null.
                _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(imageResourceName));
            }
        }
        ~VehicleType()
        {
            // The finalizer passes false, so the image, a managed object, is not touched here.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only an explicit Dispose releases the image. The flag is set on every call, so later
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (_image != null)
                    {
                        _image.Dispose();
                    }
                    _image = null;
                }
            }
            disposed = true;
        }


        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public override string ToString()
        {
            // Returns the name, so converting the object to a string shows the display name.
            return _Name;
        }
    }
}
