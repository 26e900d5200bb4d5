/*
 * Decodes bytes into a bitmap and assigns it to a WPF Image on that image's dispatcher thread.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace FileToSource
{
    public static class ImageControlExtensions
    {
        public static void SetSource(this Image image, byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                // Invoke is synchronous, so the OnLoad decode completes before the stream is
                // disposed; undecodable bytes leave the previous Source unchanged.
                image.Dispatcher.Invoke(new Action(delegate
                {
                    try
                    {
                        image.Source = BitmapFrame.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    }
                    catch
                    {

                    }
                }
                ));
            }
        }
    }
}
