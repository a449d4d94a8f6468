/*
 * Gzip-compresses and decompresses data between files, memory streams and byte arrays. The file
 * methods compress the whole source at once and decompress in small chunks. The memory-stream
 * methods rewind their input. For decompression they first read the gzip trailer's size field to
 * presize the output buffer. The byte-array overload wraps its input in a stream and delegates to
 * the stream version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace CommonLib
{
    public static class ZipHelper
    {
        public static void Zip( string aSourceFileName, string aDestFileName )
        {
            using( FileStream wStreamToCompress = new FileStream( aDestFileName, FileMode.Create, FileAccess.Write ) )
            { 
            using (GZipStream wGZipStream = new GZipStream( wStreamToCompress, CompressionMode.Compress ) )
              { 
              byte[] wFileContents = File.ReadAllBytes( aSourceFileName );
              wGZipStream.Write( wFileContents, 0, wFileContents.Length );
              // The gzip trailer is written only when the GZipStream is disposed at the end of its
              // using block.
              wGZipStream.Flush();
              }
            }

        }

        public static void UnZip( string aSourceFileName, string aDestFileName )
        {
            using( FileStream wCompressedStream = new FileStream( aSourceFileName, FileMode.Open, FileAccess.Read ) )
              using( FileStream wDeCompressedStream = new FileStream( aDestFileName, FileMode.Create, FileAccess.Write ) )
              using (GZipStream wGZipStream = new GZipStream( wCompressedStream, CompressionMode.Decompress ))
              {
                  byte[] wBytes;
                  int  wRead;
                  do
                  {
                    // Each pass reads up to 100 bytes and writes only the count actually read. A
                    // read of 0 marks the end; the zero-length write that follows is harmless, and
                    // the loop stops.
                    wBytes = new byte[100];
                    wRead = wGZipStream.Read( wBytes, 0, wBytes.Length );
                    wDeCompressedStream.Write( wBytes, 0, wRead );

                  } while( wRead > 0 );
              }            
        }

        public static byte[] CompressStream(MemoryStream aMemoryStream)
        {
            aMemoryStream.Position = 0;

            // Initial capacity is an eighth of the input length, so 8000 bytes gives 1000; the
            // buffer grows if the output is larger.
            using (MemoryStream wOutputMemStream = new MemoryStream(Convert.ToInt32(aMemoryStream.Length / 8)))
            {
                // leaveOpen is true so the output stream survives disposing the GZipStream. That
                // disposal must happen before ToArray, because it flushes the final block and
                // trailer.
                using (GZipStream zipStream = new GZipStream(wOutputMemStream, CompressionMode.Compress, true))
                {
                    aMemoryStream.CopyTo(zipStream);
                }
                return wOutputMemStream.ToArray();
            }
        }

        public static byte[] DecompressStream(MemoryStream aZippedStream)
        {
            // The last four bytes of a gzip stream hold the uncompressed size modulo 2^32,
            // little-endian; bytes 10 27 00 00 give 0x2710 = 10000.
            aZippedStream.Seek(-4, SeekOrigin.End);
            int byteOne = aZippedStream.ReadByte();
            int byteTwo = aZippedStream.ReadByte();
            int byteThree = aZippedStream.ReadByte();
            int byteFour = aZippedStream.ReadByte();
            int length = (byteFour << 24) + (byteThree << 16) + (byteTwo << 8) + byteOne;
            aZippedStream.Position = 0;            

            // The size hint is capped at 25 * 1024 * 1024 = 26,214,400 bytes. This limits only the
            // initial allocation, since larger output still fits as the stream grows.
            using (MemoryStream wOutputMemStream = new MemoryStream(Math.Min(length, 25 * 1024 * 1024)))
            using (GZipStream zipStream = new GZipStream(aZippedStream, CompressionMode.Decompress))
            {
                zipStream.CopyTo(wOutputMemStream); 
                wOutputMemStream.Position = 0;
                return wOutputMemStream.ToArray();
            }            
        }

        /// <summary>
        /// Caller is responsible for disposing aDeompressed after use.
        /// </summary>
        public static void DecompressStreamToStream(MemoryStream aZippedStream, out MemoryStream aDecompressed)
        {
            aZippedStream.Seek(-4, SeekOrigin.End);
            int byteOne = aZippedStream.ReadByte();
            int byteTwo = aZippedStream.ReadByte();
            int byteThree = aZippedStream.ReadByte();
            int byteFour = aZippedStream.ReadByte();
            int length = (byteFour << 24) + (byteThree << 16) + (byteTwo << 8) + byteOne;
            aZippedStream.Position = 0;

            MemoryStream wOutputMemStream = null;
            try
            {
                wOutputMemStream = new MemoryStream(Math.Min(length, 25 * 1024 * 1024));
                // leaveOpen is not set, so disposing the GZipStream also closes aZippedStream, and
                // the caller cannot reuse it afterwards.
                using (GZipStream zipStream = new GZipStream(aZippedStream, CompressionMode.Decompress))
                {
                    zipStream.CopyTo(wOutputMemStream);
                    wOutputMemStream.Position = 0;
                    aDecompressed = wOutputMemStream;
                }
            }
            catch (Exception)
            {
                // On failure the partly filled output is disposed before rethrowing, so ownership
                // passes to the caller only on success.
                if (wOutputMemStream != null)
                {
                    wOutputMemStream.Dispose();
                    wOutputMemStream = null;
                }

                throw;
            }
        }

        internal static byte[] CompressStream(byte[] wData)
        {
            // A null array yields null rather than an exception.
            if (wData == null) { return null; }
            MemoryStream wDocumentStream = new MemoryStream(wData);
            try
            {
                return ZipHelper.CompressStream(wDocumentStream);
            }
            finally
            {
                wDocumentStream.Close();
                wDocumentStream.Dispose();
            }
        }
    }
}
