using System;
using Android.Graphics;
using Android.Renderscripts;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Task = System.Threading.Tasks.Task;
#if ANDROID
using static Microsoft.Maui.ApplicationModel.Platform;
#endif


namespace QuaroRix.Helpers
{
    public class BlurredBehavior : Behavior<Microsoft.Maui.Controls.Image>
    {
        public static readonly BindableProperty RadiusProperty =
            BindableProperty.Create(nameof(Radius), typeof(float), typeof(BlurredBehavior), 0.0f);

        private Microsoft.Maui.Controls.Image img;

        public float Radius
        {
            get { return (float)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        protected override void OnAttachedTo(Microsoft.Maui.Controls.Image img)
        {
            //Hide image
            img.Opacity = 0;
            this.img = img;
            SetRendererEffect(img, Radius);

            base.OnAttachedTo(img);
        }

        protected override void OnDetachingFrom(Microsoft.Maui.Controls.Image img)
        {
            base.OnDetachingFrom(img);
        }



        void SetRendererEffect(Microsoft.Maui.Controls.Image img, float radius)
        {

            Task.Factory.StartNew(async () =>
            {
                int error = 500;
                try
                {
                    while (img == null || img.Handler == null || img.Handler.PlatformView == null)
                    {
                        await Task.Delay(5);
                        if (error-- <= 0)
                        {
                            return;
                        }
                    }

                    if (error <= 0)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    return;
                }

                error = 500;

                var imageView = (ImageView)img.Handler.PlatformView;

                if (OperatingSystem.IsAndroidVersionAtLeast(31))
                {
                    // Do nothing
                }
                else
                {
                    while (imageView.Drawable == null)
                    {
                        await Task.Delay(5);
                        if (error-- <= 0)
                        {
                            return;
                        }

                        Console.WriteLine("Waiting for image drawable to be set...");
                    }
                }

                if (error <= 0)
                {
                    return;
                }


                MainThread.BeginInvokeOnMainThread(() =>
                {

                    try
                    {


                        if (OperatingSystem.IsAndroidVersionAtLeast(31))
                        {
                            RenderEffect renderEffect = null;
                            if (radius > 0)
                            {
                                renderEffect = RenderEffect.CreateBlurEffect(75, 75, Shader.TileMode.Decal);
                            }
                            else
                            {
                                renderEffect = null;
                            }

                            imageView.SetRenderEffect(renderEffect);
                            img.Opacity = 1;
                        }
                        else
                        {
                            var drawable = (Android.Graphics.Drawables.BitmapDrawable)imageView.Drawable;
                            Bitmap bitmapImg = drawable.Bitmap;

                            RenderScript rs = RenderScript.Create(Microsoft.Maui.ApplicationModel.Platform.AppContext);

                            Allocation tmpIn = Allocation.CreateFromBitmap(rs, bitmapImg);
                            Allocation tmpOut = Allocation.CreateTyped(rs, tmpIn.Type);

                            ScriptIntrinsicBlur theIntrinsic =
                                ScriptIntrinsicBlur.Create(rs, Android.Renderscripts.Element.U8_4(rs));
                            theIntrinsic.SetInput(tmpIn);
                            theIntrinsic.SetRadius(25);
                            theIntrinsic.ForEach(tmpOut);
                            tmpOut.CopyTo(bitmapImg);

                            imageView.SetImageBitmap(bitmapImg);

                            // Clean up resources
                            tmpIn.Destroy();
                            tmpOut.Destroy();
                            theIntrinsic.Destroy();
                            rs.Destroy();
                            img.Opacity = 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error applying blur effect: " + ex.Message);
                    }
                });
            });

        }

    }
}
