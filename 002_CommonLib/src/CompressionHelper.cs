using System.IO;
using System.IO.Compression;
using System.Text;

namespace CommonLib
{
    public class CompressionHelper
    {
        /// <summary>
        /// Produces raw Deflate data (no gzip header) from UTF-8 bytes, encoded as Base64.
        /// Decompress reverses it. A null input throws.
        /// </summary>
        public static string Compress(string uncompressedString)
        {
            byte[] compressedBytes;

            // Compress and CompressToByteArray must use the same encoding and format as the
            // readers below, or round trips fail.
            using (var uncompressedStream = new MemoryStream(Encoding.UTF8.GetBytes(uncompressedString)))
            {
                using (var compressedStream = new MemoryStream())
                {
                    // setting the leaveOpen parameter to true to ensure that compressedStream will not be closed when compressorStream is disposed
                    // this allows compressorStream to close and flush its buffers to compressedStream and guarantees that compressedStream.ToArray() can be called afterward
                    // although MSDN documentation states that ToArray() can be called on a closed MemoryStream, I don't want to rely on that very odd behavior should it ever change
                    using (var compressorStream = new DeflateStream(compressedStream, CompressionLevel.Fastest, true))
                    {
                        uncompressedStream.CopyTo(compressorStream);
                    }

                    // call compressedStream.ToArray() after the enclosing DeflateStream has closed and flushed its buffer to compressedStream
                    compressedBytes = compressedStream.ToArray();
                }
            }

            return System.Convert.ToBase64String(compressedBytes);
        }

        /// <summary>
        /// Same format as Compress but without Base64. DecompressToString reads this output from a
        /// stream.
        /// </summary>
        public static byte[] CompressToByteArray(string uncompressedString)
        {
            byte[] compressedBytes;

            using (var uncompressedStream = new MemoryStream(Encoding.UTF8.GetBytes(uncompressedString)))
            {
                using (var compressedStream = new MemoryStream())
                {
                    // setting the leaveOpen parameter to true to ensure that compressedStream will not be closed when compressorStream is disposed
                    // this allows compressorStream to close and flush its buffers to compressedStream and guarantees that compressedStream.ToArray() can be called afterward
                    // although MSDN documentation states that ToArray() can be called on a closed MemoryStream, I don't want to rely on that very odd behavior should it ever change
                    using (var compressorStream = new DeflateStream(compressedStream, CompressionLevel.Fastest, true))
                    {
                        uncompressedStream.CopyTo(compressorStream);
                    }

                    // call compressedStream.ToArray() after the enclosing DeflateStream has closed and flushed its buffer to compressedStream
                    compressedBytes = compressedStream.ToArray();
                }
            }

            return compressedBytes;
        }

        /// <summary>
        /// Reads from aSource's current position. Because leaveOpen is not set, disposing the
        /// DeflateStream also disposes aSource.
        /// </summary>
        public static string DecompressToString(Stream aSource)
        {
            byte[] uncompressedBytes;

            using (var gZipStream = new DeflateStream(aSource, CompressionMode.Decompress))
            {
                // protobuf-net-data used to create the DataSets that are loaded here has a nasty habit of
                // setting the read position out of bounds. so here we create a new MemoryStream
                // such that the read position starts at the first byte.
                using (var uncompressedStream = new MemoryStream())
                {
                    gZipStream.CopyTo(uncompressedStream);

                    uncompressedBytes = uncompressedStream.ToArray();
                }
            }

            return Encoding.UTF8.GetString(uncompressedBytes);
        }

        /// <summary>
        /// Expects Base64 of raw Deflate data. Invalid Base64 throws FormatException, and a
        /// non-Deflate payload throws when it is read.
        /// </summary>
        public static string Decompress(string compressedString)
        {
            byte[] uncompressedBytes;

            using (var gZipStream = new DeflateStream(new MemoryStream(System.Convert.FromBase64String(compressedString)), CompressionMode.Decompress))
            {
                // protobuf-net-data used to create the DataSets that are loaded here has a nasty habit of
                // setting the read position out of bounds. so here we create a new MemoryStream
                // such that the read position starts at the first byte.
                using (var uncompressedStream = new MemoryStream())
                {
                    gZipStream.CopyTo(uncompressedStream);

                    uncompressedBytes = uncompressedStream.ToArray();
                }
            }

            return Encoding.UTF8.GetString(uncompressedBytes);
        }
    }
}
