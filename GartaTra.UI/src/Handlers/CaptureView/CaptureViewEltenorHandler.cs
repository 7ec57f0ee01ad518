/*
 * Turns a CaptureViewEltenor's rendered content into a PNG in the device's DCIM/GartaTra folder on
 * Android. ConnectHandler subscribes to the view's OnDrawBitmap event. Each time that event is
 * raised, the platform view is drawn into a bitmap and SaveImage writes it out. The outcome goes
 * back through CaptureView.OnResult as true or false, together with the original event args.
 */
using Android.Graphics;
using Microsoft.Maui.Handlers;
using static Android.Graphics.Bitmap;

namespace GartaTra.UI.Handlers.CaptureView
{
    public class CaptureViewEltenorHandler : ContentViewHandler
    {

        public static IPropertyMapper<UI.CaptureView.CaptureViewEltenor, CaptureViewEltenorHandler> CaptureViewEltenorMapper => new PropertyMapper<UI.CaptureView.CaptureViewEltenor, CaptureViewEltenorHandler>(Mapper)
        {

        };

        public UI.CaptureView.CaptureViewEltenor CaptureView { get => VirtualView as UI.CaptureView.CaptureViewEltenor; }

        public CaptureViewEltenorHandler() : base(CaptureViewEltenorMapper)
        {

        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.ContentViewGroup platformView)
        {
            base.ConnectHandler(platformView);
            // The subscription is made once the platform view is connected, since OnDrawBitmap
            // reads PlatformView.
            CaptureView.OnDrawBitmap += OnDrawBitmap;
        }

        void OnDrawBitmap(object sender, EventArgs e)
        {
            try
            {
                if (PlatformView.ChildCount > 0)
                {
                    var view = PlatformView.GetChildAt(0);
                    // The bitmap takes the size of the first child, while the whole container is
                    // drawn into it.
                    var width = view.Width;
                    var height = view.Height;

                    var bitmap = CreateBitmap(width, height, Config.Argb8888);
                    var canvas = new Canvas(bitmap);

                    PlatformView.Draw(canvas);

                    CaptureView?.OnResult(SaveImage(bitmap), e);
                }
                else
                {
                    // An empty container reports false without drawing.
                    CaptureView?.OnResult(false, e);
                }
            }
            catch
            {
                // Any exception while drawing or saving, such as from a zero-sized bitmap, is
                // reported as false rather than thrown to the caller.
                CaptureView?.OnResult(false, e);
            }
        }

        bool SaveImage(Android.Graphics.Bitmap bitmap)
        {
            // The name combines the time as hhmmss and the day as ddMMyy; two captures within the
            // same second get the same name.
            var nameImage = $"recibo_oxxo_{DateTime.Now:hhmmss}_{DateTime.Now:ddMMyy}";

            Stream stream;

            // API 29+ writes through MediaStore into DCIM/GartaTra; older versions write a file
            // directly in the public DCIM folder.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 29)
            {
                var resolver = PlatformView.Context.ContentResolver;

                var contentValues = new Android.Content.ContentValues();

                contentValues.Put(Android.Provider.MediaStore.IMediaColumns.DisplayName, nameImage);
                contentValues.Put(Android.Provider.MediaStore.IMediaColumns.MimeType, "image/png");
                contentValues.Put(Android.Provider.MediaStore.IMediaColumns.RelativePath, "DCIM/GartaTra");

                var imageUri = resolver.Insert(Android.Provider.MediaStore.Images.Media.ExternalContentUri, contentValues);
                stream = resolver.OpenOutputStream(imageUri);
            }
            else
            {
                var directory = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).AbsolutePath.ToString() + "/GartaTra";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                stream = new FileStream(System.IO.Path.Combine(directory, nameImage + ".png"), FileMode.OpenOrCreate);
            }

            // PNG is lossless, so the quality argument of 100 has no effect; the stream is flushed
            // and closed before the compression result is returned.
            var resultSave = bitmap.Compress(CompressFormat.Png, 100, stream);
            stream.Flush();
            stream.Close();

            return resultSave;
        }
    }
}
