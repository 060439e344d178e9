// Stand-in for the maker's Brimeto.Notelib library (not to be had here): only the members the server
// calls, written from their callers.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Brimeto.Notelib
{
	public class NLLocation
	{
		public double x, y, z;

		public NLLocation(double x, double y) : this(x, y, 0) { }

		public NLLocation(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static NLLocation GetInvalidLoc()
		{
			return new NLLocation(NLConstants.MissingValue, NLConstants.MissingValue, NLConstants.MissingValue);
		}

		/// <summary>Azimuth to another location: radians from +y clockwise toward +x, in [0, 2 pi).</summary>
		public void Inverse(NLLocation to, out double azimuth)
		{
			azimuth = Math.Atan2(to.x - x, to.y - y);
			if (azimuth < 0)
				azimuth += 2 * Math.PI;
		}
	}

	public static class NLConstants
	{
		public const double MissingValue = -9.99e27;

		public static bool IsMissingValue(double value)
		{
			return value <= MissingValue;
		}
	}

	public static class Units
	{
		public enum SurveyUnits { METERS, INTL_FEET, US_FEET }
	}

	public static class NLConvert
	{
		static double Meters(Units.SurveyUnits unit)
		{
			switch (unit)
			{
				case Units.SurveyUnits.INTL_FEET: return 0.3048;
				case Units.SurveyUnits.US_FEET: return 1200.0 / 3937.0;
				default: return 1;
			}
		}

		public static double ConvertUnits(double value, Units.SurveyUnits from, Units.SurveyUnits to)
		{
			return value * Meters(from) / Meters(to);
		}
	}

	public static class NLMath
	{
		public static double LinearInterpolate(double x1, double x2, double x, double y1, double y2)
		{
			return x2 == x1 ? y1 : y1 + (x - x1) * (y2 - y1) / (x2 - x1);
		}

		public static bool IsZeroStationDistance(double distance)
		{
			return Math.Abs(distance) < 1e-6;
		}
	}

	public static class NLUtilities
	{
		public static IntPtr StringToHLocalAnsi(string text)
		{
			return Marshal.StringToHGlobalAnsi(text);
		}

		public static void ReleaseHLocal(IntPtr ptr)
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	public static class NLStructArrayAccessor
	{
		/// <summary>Copies the structs into unmanaged memory that the caller frees with FreeHGlobal.</summary>
		public static IntPtr ConvertStructArrayToIntPtr<T>(T[] array) where T : struct
		{
			int size = Marshal.SizeOf<T>();
			IntPtr ptr = Marshal.AllocHGlobal(size * array.Length);
			for (int i = 0; i < array.Length; i++)
				Marshal.StructureToPtr(array[i], ptr + size * i, false);
			return ptr;
		}
	}

	public static class NLString
	{
		/// <summary>The text in the encoding, cut to length - 1 bytes and NUL-padded to length.</summary>
		public static byte[] StringToByteArrayToLength(string text, int length, Encoding encoding)
		{
			byte[] bytes = new byte[length];
			byte[] encoded = encoding.GetBytes(text ?? "");
			Array.Copy(encoded, bytes, Math.Min(encoded.Length, Math.Max(length - 1, 0)));
			return bytes;
		}
	}
}
