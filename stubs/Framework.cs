// Stand-in for the maker's Brimeto.SCS900.Framework libraries (not to be had here): the unit
// converters and the cross-section plane, only the members the server calls.
using System;
using Brimeto.Notelib;

namespace Brimeto.SCS900.Framework.Converter
{
	public enum ConverterTypes { Length, ElevationLength }

	public class Converter
	{
		/// <summary>The user's length unit; metres unless set.</summary>
		public Units.SurveyUnits Unit = Units.SurveyUnits.METERS;

		/// <summary>A length in metres as the user's unit, boxed.</summary>
		public object Convert(object meters)
		{
			return NLConvert.ConvertUnits(System.Convert.ToDouble(meters), Units.SurveyUnits.METERS, Unit);
		}
	}

	public class Converters
	{
		public static readonly Converters Instance = new Converters();
		readonly Converter[] converters = { new Converter(), new Converter() };

		public Converter GetConverter(ConverterTypes type)
		{
			return converters[(int)type];
		}
	}
}

namespace Brimeto.SCS900.Framework.Data
{
	public interface IXSectionPlane
	{
		void MapXSectionPtOntoMap(NLLocation xsectionPt, out NLLocation mapPt);
	}

	/// <summary>A vertical plane square to the alignment through origin, whose azimuth is that of travel.</summary>
	public class CPBasedXSectionPlane : IXSectionPlane
	{
		readonly NLLocation origin;
		readonly double azimuth;

		public CPBasedXSectionPlane(NLLocation origin, double azimuth, bool unused)
		{
			this.origin = origin;
			this.azimuth = azimuth;
		}

		/// <summary>A section point (x = offset, right positive; y = height) on the map.</summary>
		public void MapXSectionPtOntoMap(NLLocation xsectionPt, out NLLocation mapPt)
		{
			mapPt = new NLLocation(origin.x + xsectionPt.x * Math.Cos(azimuth),
				origin.y - xsectionPt.x * Math.Sin(azimuth), xsectionPt.y);
		}
	}
}
