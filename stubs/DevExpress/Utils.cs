// Stand-in for DevExpress: images, image collections, SVG images and small helper types of
// DevExpress.Utils. Own code, written from the project's callers.
//
// Resource format (for whoever writes the .resx files). Both types are stored as
// mimetype="application/x-microsoft.net.object.bytearray.base64" and rebuilt from the bytes by
// their TypeConverter:
// - DevExpress.Utils.Svg.SvgImage: the bytes are the SVG document text (UTF-8). Drawn blank.
// - DevExpress.Utils.ImageCollectionStreamer: the bytes are the images one after another, each
//   as a 4-byte little-endian Int32 length followed by that many bytes of a PNG (or any format
//   System.Drawing reads). Image i of the stream becomes ImageCollection.Images[i].
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace DevExpress.Utils
{
    public enum ImageContentAnimationType { None, Slide, Push, Expand, Fade }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(string link, string text)
        {
            Link = link;
            Text = text;
        }

        public string Link { get; }
        public string Text { get; }
    }

    /// <summary>Named SVG images; the project only registers them.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly Dictionary<string, string> uris = new Dictionary<string, string>();

        public SvgImageCollection() { }

        public SvgImageCollection(IContainer container) { container?.Add(this); }

        public void Add(string key, string uri) { uris[key] = uri; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>The images of an ImageCollection, by index or key.</summary>
    public class Images
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public int Count => images.Count;

        public Image this[int index] => images[index];

        public Image this[string key] { get { int i = keys.IndexOf(key); return i < 0 ? null : images[i]; } }

        public void Add(Image image)
        {
            images.Add(image);
            keys.Add("");
        }

        public void Clear()
        {
            images.Clear();
            keys.Clear();
        }

        public void SetKeyName(int index, string key) { keys[index] = key; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private ImageCollectionStreamer imageStream;

        public ImageCollection() { }

        public ImageCollection(IContainer container) { container?.Add(this); }

        public Images Images { get; } = new Images();

        /// <summary>Setting it replaces the images with those of the stream.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return imageStream; }
            set
            {
                imageStream = value;
                Images.Clear();
                if (value != null)
                    foreach (Image image in value.ReadImages())
                        Images.Add(image);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>The serialised images of an ImageCollection (format at the top of this file).</summary>
    [TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public class ImageCollectionStreamer
    {
        private readonly byte[] data;

        public ImageCollectionStreamer(byte[] data) { this.data = data; }

        public List<Image> ReadImages()
        {
            List<Image> images = new List<Image>();
            int pos = 0;
            while (pos + 4 <= data.Length)
            {
                int length = BitConverter.ToInt32(data, pos);
                pos += 4;
                // Image.FromStream needs its stream open while the image lives, so each image is
                // copied into a Bitmap of its own.
                using (MemoryStream ms = new MemoryStream(data, pos, length))
                using (Image image = Image.FromStream(ms))
                    images.Add(new Bitmap(image));
                pos += length;
            }
            return images;
        }
    }

    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is byte[] bytes) return new ImageCollectionStreamer(bytes);
            return base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG document kept as text. The stand-in does not render SVG: it draws blank.</summary>
    [TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage
    {
        public SvgImage(byte[] data) { Data = data; }

        public byte[] Data { get; }

        /// <summary>A transparent image of the given size, standing for the drawn SVG.</summary>
        public Image Render(Size size)
        {
            return new Bitmap(size.Width, size.Height);
        }
    }

    public class SvgImageConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is byte[] bytes) return new SvgImage(bytes);
            return base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Drawing surface handed to custom-draw events.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; }

        public void DrawImage(Image image, Point location)
        {
            Graphics.DrawImage(image, location);
        }
    }
}
