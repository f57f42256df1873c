/*
 * A 256×256 WPF element that shows flickering colour noise while its timer runs. About every 16
 * ms, each tick fills one 64×64 block with opaque pixels whose blue, green and red channels are
 * each 0 or 255, giving eight possible colours. The tick copies that block into the 4×4 grid of
 * tiles of the bitmap and asks for a redraw, which OnRender paints. The constructor only builds
 * the timer; Demarrer starts it and Arreter stops it, all on the dispatcher thread.
 */
using System;
using System.Security.Policy;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;


namespace Stuck_Pixels
{
    public class ClassMoniteurFixer : FrameworkElement
    {
        private readonly WriteableBitmap ImageBitmap;
        private readonly DispatcherTimer MinuteurRendu;
        private readonly Random GenerateurAleatoire = new Random();
        /// <summary>
        /// This buffer is reused on every tick and holds 64*64*4 = 16384 bytes in Bgra32 order.
        /// </summary>
        private readonly byte[] PixelsBloc;

        private const int TailleCarre = 256;
        private const int TailleBloc = 64;

        public ClassMoniteurFixer()
        {
            Width = TailleCarre;
            Height = TailleCarre;

            ImageBitmap = new WriteableBitmap(
                TailleCarre, TailleCarre,
                96, 96,
                PixelFormats.Bgra32,
                null);

            PixelsBloc = new byte[TailleBloc * TailleBloc * 4];

            MinuteurRendu = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(16)
            };

            MinuteurRendu.Tick += GenererRendu;
        }

        public void Demarrer()
        {
            // The IsEnabled guards make repeated start or stop calls harmless.
            if (!MinuteurRendu.IsEnabled)
                MinuteurRendu.Start();
        }

        public void Arreter()
        {
            if (MinuteurRendu.IsEnabled)
                MinuteurRendu.Stop();
        }

        private void GenererRendu(object Sender, EventArgs E)
        {
            // Générer un bloc aléatoire de couleurs primaires
            for (int i = 0; i < PixelsBloc.Length; i += 4)
            {
                // Next(2) returns 0 or 1, so multiplying by 255 gives each channel either off or
                // full.
                PixelsBloc[i] = (byte)(GenerateurAleatoire.Next(2) * 255); // B
                PixelsBloc[i + 1] = (byte)(GenerateurAleatoire.Next(2) * 255); // G
                PixelsBloc[i + 2] = (byte)(GenerateurAleatoire.Next(2) * 255); // R
                PixelsBloc[i + 3] = 255; // A
            }

            ImageBitmap.Lock();

            // Copier ce bloc partout
            for (int y = 0; y < TailleCarre; y += TailleBloc)
            {
                for (int x = 0; x < TailleCarre; x += TailleBloc)
                {
                    Int32Rect ZoneCible =
                        new Int32Rect(
                            x, y,
                            TailleBloc, TailleBloc);

                    // The stride is 64*4 = 256 bytes per row; the same buffer is written to all 16
                    // tiles, so every tile is identical.
                    ImageBitmap.WritePixels(
                        ZoneCible,
                        PixelsBloc,
                        TailleBloc * 4,
                        0);
                }
            }

            ImageBitmap.Unlock();

            // InvalidateVisual makes WPF call OnRender, which draws the updated bitmap.
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext ContexteDessin)
        {
            base.OnRender(ContexteDessin);

            ContexteDessin.DrawImage(
                ImageBitmap,
                new Rect(0, 0, TailleCarre, TailleCarre));
        }
    }
}
