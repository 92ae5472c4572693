/*
 * Checks the image and download helpers of three copies: the older "006" library, TareasComunes
 * ("007") and CommonTask ("CT"). Each theory picks one copy's delegates by name and runs them on
 * files written into a per-test temporary folder. That folder is created in the constructor and
 * removed in Dispose. Images round-trip between path, bytes and Image; invalid input gives null or
 * an exception depending on the copy; and a local file is fetched through a file URI.
 */
extern alias lanri006;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using lanriDor;
using Xunit;
using TC006 = lanri006::lanriDor.TareasComunes;

namespace Tests
{
    // Image and download jobs of the helper library, on files the tests write.
    public class HelpersImagen : IDisposable
    {
        readonly string carpeta = Path.Combine(Path.GetTempPath(), "helpers_" + Guid.NewGuid().ToString("N"));

        public HelpersImagen()
        {
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            try { Directory.Delete(carpeta, true); } catch (IOException) { }
        }

        /// <summary>
        /// A 7×5 image is not square, so swapped width and height would show. The one red pixel at
        /// (1, 1) checks the content, not just the size.
        /// </summary>
        string CrearPng()
        {
            string ruta = Path.Combine(carpeta, "img.png");
            using (Bitmap bmp = new Bitmap(7, 5))
            {
                bmp.SetPixel(1, 1, Color.Red);
                bmp.Save(ruta, ImageFormat.Png);
            }
            return ruta;
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void Imagen_IdaYVueltaConservaElTamano(string copia)
        {
            // Any copy name other than "006" and "007" selects CommonTask.
            Func<string, byte[]> desdeRuta = copia == "006" ? TC006.ImagenPathtoByte : copia == "007" ? (Func<string, byte[]>)TareasComunes.ImagenPathtoByte : CommonTask.ImagenPathtoByte;
            Func<Image, byte[]> desdeImagen = copia == "006" ? TC006.ImagentoByte : copia == "007" ? (Func<Image, byte[]>)TareasComunes.ImagentoByte : CommonTask.ImagentoByte;
            Func<byte[], Image> aImagen = copia == "006" ? TC006.BytestoImagen : copia == "007" ? (Func<byte[], Image>)TareasComunes.BytestoImagen : CommonTask.BytestoImagen;

            // The first image comes from path to bytes to Image, and the second from Image to
            // bytes to Image, so both byte converters are exercised.
            using (Image imagen = aImagen(desdeRuta(CrearPng())))
            using (Image otra = aImagen(desdeImagen(imagen)))
            {
                Assert.Equal(new Size(7, 5), imagen.Size);
                Assert.Equal(new Size(7, 5), otra.Size);
                // PNG is lossless, so the red pixel must come back with exactly the same ARGB
                // value.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)otra).GetPixel(1, 1).ToArgb());
            }
            // An empty path gives null rather than an exception, while a missing file throws
            // FileNotFoundException.
            Assert.Null(desdeRuta(""));
            Assert.Throws<FileNotFoundException>(() => desdeRuta(Path.Combine(carpeta, "no_existe.png")));
        }

        [Theory]
        [InlineData("007")]
        [InlineData("CT")]
        public void IsValidImage_DistingueImagenDeTexto(string copia)
        {
            Func<string, bool> valida = copia == "007" ? (Func<string, bool>)TareasComunes.IsValidImage : CommonTask.IsValidImage;
            string texto = Path.Combine(carpeta, "nota.txt");
            File.WriteAllText(texto, "esto no es una imagen");
            // The same PNG is accepted, and a plain text file is rejected.
            Assert.True(valida(CrearPng()));
            Assert.False(valida(texto));
        }

        [Theory]
        [InlineData("007")]
        [InlineData("CT")]
        public void BytestoImagen_SinDatosDaNull(string copia)
        {
            Func<byte[], Image> aImagen = copia == "007" ? (Func<byte[], Image>)TareasComunes.BytestoImagen : CommonTask.BytestoImagen;
            Assert.Null(aImagen(null));
            // Two arbitrary bytes do not form an image, so both copies return null instead of
            // throwing.
            Assert.Null(aImagen(new byte[] { 1, 2 }));
        }

        [Fact]
        public void BytestoImagen_006SinDatosLanzaExcepcion()
        {
            // The older copy has no null check: the stream refuses a null buffer.
            Assert.Throws<ArgumentNullException>(() => TC006.BytestoImagen(null));
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void DownloadData_LeeUnArchivoLocal(string copia)
        {
            Func<string, byte[]> bajar = copia == "006" ? TC006.downloadDataToByteArray : copia == "007" ? (Func<string, byte[]>)TareasComunes.downloadDataToByteArray : CommonTask.downloadDataToByteArray;
            // Larger than the 1024-byte read buffer, so the loop runs several times.
            byte[] datos = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run.
            new Random(7).NextBytes(datos);
            string ruta = Path.Combine(carpeta, "datos.bin");
            File.WriteAllBytes(ruta, datos);

            // A local path becomes a file URI, and the bytes read back must match exactly.
            Assert.Equal(datos, bajar(new Uri(ruta).AbsoluteUri));
            // ThrowsAny accepts WebException or any subclass for the missing file.
            Assert.ThrowsAny<WebException>(() => bajar(new Uri(Path.Combine(carpeta, "falta.bin")).AbsoluteUri));
        }
    }
}
