/*
 * Static text helpers: width conversion between ASCII and the Unicode fullwidth forms, removal of
 * ASCII punctuation, and reading a mask string against one pixel row of an image file.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace SelbeDor
{
	public class Converter
	{
		/// <summary>
		/// RemoveIllegalChar repeats this pattern as a literal, so a change must be made in both
		/// places.
		/// </summary>
		public const string IllegalCharSet = "[~`!@#$%^&*()\\-+={}\\[\\]:;'<>,./?\\\\|\"]+";

		public static string ToSBC(string input)
		{
			char[] array = input.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				// Space maps to U+3000, and other characters below U+007F move up by 65248
				// (0xFEE0), so 'A' U+0041 becomes U+FF21.
				if (array[i] == ' ')
				{
					array[i] = '\u3000';
				}
				else if (array[i] < '\u007f')
				{
					array[i] += (char)65248;
				}
			}
			return new string(array);
		}

		public static string ToDBC(string input)
		{
			char[] array = input.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				// Only U+FF01 to U+FF5E move down by 0xFEE0, which undoes ToSBC for printable
				// ASCII.
				if (array[i] == '\u3000')
				{
					array[i] = ' ';
				}
				else if (array[i] > '\uff00' && array[i] < '\uff5f')
				{
					array[i] -= '\ufee0';
				}
			}
			return new string(array);
		}

		/// <summary>
		/// Each run of listed punctuation is deleted, while letters, digits, underscore, spaces and
		/// non-ASCII stay, so a.b,c becomes abc.
		/// </summary>
		public static string RemoveIllegalChar(string input)
		{
			return Regex.Replace(input, "[~`!@#$%^&*()\\-+={}\\[\\]:;'<>,./?\\\\|\"]+", string.Empty);
		}

		public static string GetStringByMask(string input, string pattern, char posChar)
		{
			string result;
			try
			{
				Bitmap bitmap = new Bitmap(input);
				// An image two pixels narrower than the pattern gets a white column on each side,
				// so pixel k lines up with pattern position k. For example, width 10 with a
				// 12-character pattern becomes 12 wide.
				if (bitmap.Width + 2 == pattern.Length)
				{
					Bitmap padded = new Bitmap(bitmap.Width + 2, bitmap.Height);
					for (int i = 0; i < padded.Width; i++)
					{
						for (int j = 0; j < padded.Height; j++)
						{
							if (i == 0 || i == padded.Width - 1)
							{
								padded.SetPixel(i, j, Color.White);
							}
							else
							{
								padded.SetPixel(i, j, bitmap.GetPixel(i - 1, j));
							}
						}
					}
					bitmap = padded;
				}
				char[] array = pattern.ToCharArray();
				for (int k = 0; k < array.Length; k++)
				{
					// Only row 6 is read. A position whose character is not posChar and whose
					// pixel there has red 0 becomes X.
					if (array[k] != posChar && bitmap.GetPixel(k, 6).R == 0)
					{
						array[k] = 'X';
					}
				}
				string str = new string(array);
				result = str;
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing file or a pattern wider than the image, returns
				// the exception message in place of the mask.
				result = ex.Message;
			}
			return result;
		}
	}
}
