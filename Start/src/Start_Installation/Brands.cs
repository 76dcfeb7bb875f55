/*
 * Maps the Brand text from Setup.xml to one of four Brand values once, at construction, and then
 * hands out the matching bitmap and icon from the Start assembly's Resource folder. The value
 * never changes after construction, so Settings.Initialize must have run first; otherwise
 * Settings.Brand yields an empty string and the Noname images are used.
 */
using System;
using System.Windows.Media.Imaging;

namespace Start_Installation
{
    enum Brand { Calvenia, Noname, GalbeTro, AlroVan }
       
    class Brands
    {
        /// <summary>
        /// Noname is also the fallback for any text the constructor does not recognise.
        /// </summary>
        private Brand Current = Brand.Noname;

        public Brands()
        {
            // ToLower makes the match case-insensitive, so "GalbeTro" and "GALBETRO" both select
            // Brand.GalbeTro; an empty or unknown value falls to default.
            switch (Settings.Brand.ToLower())
            {
                case "calvenia":
                    Current = Brand.Calvenia;
                    break;
                case "galbetro":
                    Current = Brand.GalbeTro;
                    break;
                case "alrovan":
                    Current = Brand.AlroVan;
                    break;
                case "noname":
                default:
                    Current = Brand.Noname;
                    break;
            }
        }

        /// <summary>
        /// Builds a new BitmapImage from a relative resource URI on each read; any brand without
        /// its own case gets noname.bmp.
        /// </summary>
        public BitmapImage Picture
        {
            get
            {
                switch (Current)
                {
                    case Brand.Calvenia:
                        return new BitmapImage(new Uri("/Start;component/Resource/calvenia.bmp", UriKind.Relative));
                    case Brand.GalbeTro:
                        return new BitmapImage(new Uri("/Start;component/Resource/galbetro.bmp", UriKind.Relative));
                    case Brand.AlroVan:
                        return new BitmapImage(new Uri("/Start;component/Resource/alrovan.bmp", UriKind.Relative));
                    default:
                        return new BitmapImage(new Uri("/Start;component/Resource/noname.bmp", UriKind.Relative));
                }
            }
        }

        public BitmapFrame Icon
        {
            get
            {
                Uri uri;
                switch (Current)
                {
                    case Brand.Calvenia:
                        uri = new Uri("pack://application:,,,/Start;component/Resource/calvenia.ico");
                        break;
                    case Brand.GalbeTro:
                        uri = new Uri("pack://application:,,,/Start;component/Resource/galbetro.ico");
                        break;
                    case Brand.AlroVan:
                        uri = new Uri("pack://application:,,,/Start;component/Resource/alrovan.ico");
                        break;
                    default:
                        uri = new Uri("pack://application:,,,/Start;component/Resource/noname.ico");
                        break;
                }
                // The icon uses an absolute pack URI, since BitmapFrame.Create is given the full
                // application resource address.
                return BitmapFrame.Create(uri);
            }
        }
    }
}
