/*
 * Renders a Panel into a bitmap and writes it as a BMP file, or as a JPEG at quality 85 to a file
 * or a byte array. It also writes and reads shape lists with BinaryFormatter. The stream holds
 * four metadata pairs (version, height, width, and an MD5 hex hash of the background) followed by
 * the list. Deserializing reads the same five objects in the same order. Before hashing the
 * caller's background, it rescales the image to the stored size. It reports whether the hashes
 * match through the out metadata list. ShapeBinder vets every type the stream names before an
 * instance is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using UILib.Controls.DrawingTool.Shapes;

namespace UILib.Controls.DrawingTool
{
	/// <summary>
	/// Holds static methods to Save and Load Lesion shapes and images.
	/// </summary>
	public class SaveLoad
	{
		public static void SaveImageToFile(Panel aPanel, string aFilename)
		{
            using (Bitmap bitmap = new Bitmap(aPanel.Width, aPanel.Height))
            {
                aPanel.DrawToBitmap(bitmap, new Rectangle(0, 0, aPanel.Width, aPanel.Height));
				// The extension test ignores case, so ".Jpg" is accepted, but ".jpeg" or ".png"
				// falls through to the exception.
				if (aFilename.ToUpper().EndsWith(".BMP")){
					// Shorthand Method for saving fixed files
					bitmap.Save(aFilename);
				}
				else if (aFilename.ToUpper().EndsWith(".JPG")){
                    // Customize the JPEG encoding parameters.
					SaveJpeg(aFilename, bitmap, 85);
				}
				else{
					throw new ArgumentException("unsupported file extension.  expected .jpg or .bmp");
				}
			}
		}

		public static byte[] SaveImageAsJpegToArray(Panel aPanel)
		{
			using (Bitmap bitmap = new Bitmap(aPanel.Width, aPanel.Height))
			{
				aPanel.DrawToBitmap(bitmap, new Rectangle(0, 0, aPanel.Width, aPanel.Height));

				using (MemoryStream s = new MemoryStream())
				{
					SaveJpegToStream(s, bitmap, 85);
					// The bytes are taken after encoding finishes. If no JPEG encoder was found,
					// nothing was written and the array is empty.
					return s.ToArray();
				}
			}
		}

		private static void SaveJpeg(string path, Bitmap img, long quality)
		{
			var qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
			var jpegCodec = getEncoderInfo("image/jpeg");
			// When no JPEG encoder is installed, the method returns without creating the file and
			// without raising an error.
			if (jpegCodec == null)
				return;
			var encoderParams = new EncoderParameters(1);
			encoderParams.Param[0] = qualityParam;
			img.Save(path, jpegCodec, encoderParams);
		}

		private static void SaveJpegToStream(Stream aStream, Bitmap img, long quality)
		{
			var qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
			var jpegCodec = getEncoderInfo("image/jpeg");
			if (jpegCodec == null)
				return;
			var encoderParams = new EncoderParameters(1);
			encoderParams.Param[0] = qualityParam;
			img.Save(aStream, jpegCodec, encoderParams);
		}

		/// <summary>
		/// Does a linear search of the installed encoders by exact MIME string and returns null
		/// when none matches.
		/// </summary>
		private static ImageCodecInfo getEncoderInfo(string mimeType)
		{
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

			for (int j = 0; j < codecs.Length; j++)
				if (codecs[j].MimeType == mimeType)
					return codecs[j];
			return null;
		}

		public static void SerializeShapesToFile(List<Shape> aShapeList, Image aImageBackground, string aFilename){
			File.WriteAllBytes(aFilename, SerializeShapesToArray(aShapeList, aImageBackground));
		}

		/// <summary>
		/// The order of the Serialize calls is the file format. DeserializeShapesFromArray reads
		/// the objects back positionally, so the two methods must change together.
		/// </summary>
		public static byte [] SerializeShapesToArray(List<Shape> aShapeList, Image aBackgroundImage){
			using (MemoryStream ms = new MemoryStream()){
				BinaryFormatter binFormatter = new BinaryFormatter();
				KeyValuePair<string, double> version = new KeyValuePair<string, double>("version", 1.0);
				KeyValuePair<string, int> height = new KeyValuePair<string, int>("height", aBackgroundImage.Height);
				KeyValuePair<string, int> width = new KeyValuePair<string, int>("height", aBackgroundImage.Width);
				// The hash is taken over a fresh JPEG encoding of the background, not the bytes of
				// the original image file.
				string backgroundImageHash = GetBackgroundImageHash(aBackgroundImage);
				KeyValuePair<string, string> backgroundHash = new KeyValuePair<string, string>("backgroundhash", backgroundImageHash);
				binFormatter.Serialize(ms, version);
				binFormatter.Serialize(ms, height);
				binFormatter.Serialize(ms, width);
				binFormatter.Serialize(ms, backgroundHash);
				binFormatter.Serialize(ms, aShapeList);
				return ms.ToArray();
			}
		}

		private static string GetBackgroundImageHash(Image aBackgroundImage){
			string hash;
			byte [] imageBytes = GetImageBytesForHash(aBackgroundImage);
			using(MD5 md5Hash = MD5.Create()){
				hash = GetMd5Hash(md5Hash, imageBytes);
			}
			return hash;
		}

		private static byte [] GetImageBytesForHash(Image aBackgroundImage){
			byte [] imageBytes = null;
			using (MemoryStream ms = new MemoryStream()){
				aBackgroundImage.Save(ms, ImageFormat.Jpeg);
				imageBytes = ms.ToArray();
			}
			return imageBytes;
		}

		private static string GetMd5Hash(MD5 md5Hash, byte[] aInput)
		{
			// Compute the hash of the input bytes.
            byte[] data = md5Hash.ComputeHash(aInput);
			// Create a new Stringbuilder to collect the bytes
			// and create a string.
            StringBuilder sBuilder = new StringBuilder();
			// Loop through each byte of the hashed data
			// and format each one as a hexadecimal string.
			for (int i = 0; i < data.Length; i++)
            {
                // The format "x2" gives two lowercase hex digits per byte, so a 16-byte MD5
                // becomes a 32-character string.
                sBuilder.Append(data[i].ToString("x2"));
            }

			// Return the hexadecimal string.
			return sBuilder.ToString();
        }

		private static bool VerifyMd5Hash(MD5 md5Hash, byte [] aInput, string hash)
		{
			// Hash the input.
            string hashOfInput = GetMd5Hash(md5Hash, aInput);

			// Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The comparison is ordinal and ignores case, so an uppercase hex hash still matches
            // the lowercase output of GetMd5Hash.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The verification metadata, including the background-match flag, is thrown away here.
        /// Callers that need it must use DeserializeShapesFromArray.
        /// </summary>
        public static List<Shape> DeserializeShapesFromFile(string aFilename, Image aBackgroundImage){
			ArrayList metaData;
			return DeserializeShapesFromArray(File.ReadAllBytes(aFilename), aBackgroundImage, out metaData);
		}

		public static List<Shape> DeserializeShapesFromArray(byte [] aShapes, Image aBackgroundImage, out ArrayList aVerificationMetaData){
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(aShapes)){
				BinaryFormatter binFormatter = new BinaryFormatter();
				// The binder is set before the first read, so the metadata pairs pass the same
				// type check as the shape list.
				binFormatter.Binder = new ShapeBinder();
				// Each cast assumes the write order: version, height, width, hash, then the list.
				// A stream in any other order fails with an InvalidCastException.
				KeyValuePair<string, double> version = (KeyValuePair<string, double>)binFormatter.UnsafeDeserialize(ms, null);
				KeyValuePair<string, int> height = (KeyValuePair<string, int>)binFormatter.UnsafeDeserialize(ms, null);
				KeyValuePair<string, int> width = (KeyValuePair<string, int>)binFormatter.UnsafeDeserialize(ms, null);
				KeyValuePair<string, string> backgroundhash = (KeyValuePair<string, string>)binFormatter.UnsafeDeserialize(ms, null);

				// Fresh pairs are built with fixed key names, so only the stored values are used.
				// The second stored pair is the height and the third is the width.
				KeyValuePair<string, int> height_ = new KeyValuePair<string, int>("height", height.Value);
				KeyValuePair<string, int> width_ = new KeyValuePair<string, int>("width", width.Value);
				aVerificationMetaData = new ArrayList();
				aVerificationMetaData.Add(version);
				aVerificationMetaData.Add(height_);
				aVerificationMetaData.Add(width_);
				aVerificationMetaData.Add(backgroundhash);

				if (aBackgroundImage.Width != width_.Value || aBackgroundImage.Height != height_.Value)
				{
					// A new scaled Bitmap replaces the local reference only, and the caller's
					// image is left unchanged. The rescaled image is what gets hashed, so a
					// background displayed at another size can still match.
					aBackgroundImage = new Bitmap(aBackgroundImage, new Size(width_.Value, height_.Value));
				}

				using (MD5 md5Hash = MD5.Create())
				{
					bool backgroundsMatch = VerifyMd5Hash(md5Hash, GetImageBytesForHash(aBackgroundImage), backgroundhash.Value);
					aVerificationMetaData.Add(new KeyValuePair<string, bool>("BackgroundsMatch", backgroundsMatch));
				}

				// The shape list is read last, after the metadata list is complete. A type
				// rejected by ShapeBinder throws here, and no list is returned.
				return (List<Shape>)binFormatter.UnsafeDeserialize(ms, null);
			}
		}

		/// <summary>
		/// Restricts the types that may be read back from shapes data.
		/// </summary>
		private sealed class ShapeBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Type names that cannot be resolved, and types that fail IsAllowed, both raise a
			/// SerializationException, which aborts the whole deserialization.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || !IsAllowed(type))
					throw new System.Runtime.Serialization.SerializationException("Unexpected type in shapes data: " + typeName);
				return type;
			}

			/// <summary>
			/// Arrays are judged by their element type. A generic type needs every type argument
			/// allowed. List&lt;&gt; and LinkedList&lt;&gt; are accepted outright, and other
			/// generic definitions fall through to the assembly checks. For example,
			/// KeyValuePair&lt;string,int&gt; passes: string and int are allowed, and its
			/// definition is a value type in the core library.
			/// </summary>
			private static bool IsAllowed(Type t)
			{
				if (t.IsArray)
					return IsAllowed(t.GetElementType());
				if (t.IsGenericType)
				{
					foreach (Type arg in t.GetGenericArguments())
						if (!IsAllowed(arg))
							return false;
					t = t.GetGenericTypeDefinition();
					if (t == typeof(List<>) || t == typeof(LinkedList<>))
						return true;
				}
				return t.IsPrimitive || t.IsEnum || t == typeof(string)
					|| (t.IsValueType && t.Assembly == typeof(object).Assembly)
					|| t.Assembly == typeof(Shape).Assembly
					|| t.Assembly == typeof(System.Drawing.Color).Assembly;
			}
		}
	}
}
