/*
 * Converts linear values in both directions between meters and the unit selected by a
 * TMFormatUnits.LinearType. Each method first handles a missing-value marker and then switches on
 * the type. Foot types go through NLConvert, UNITS_NO_LINEAR goes through a framework converter,
 * and the remaining types return the input unchanged.
 */
namespace Brimeto.SCS900.Data.ProData {
    
    
    public static class TpUnitsApi {
        
        public static double MetersToTpUnits(double x, TMFormatUnits.LinearType linearType) {
            // A missing input returns -9.99e29 before any unit conversion. This is the same value
            // as Z_LOW and Z_2D.
            if (Brimeto.Notelib.NLConstants.IsMissingValue(x)) {
                return -9.99e29;
            }
            // UNITS_PROJ_FEET, UNITS_NOT_SUPPORTED, UNITS_METERS and any value without a case
            // leave x unchanged. For example, 5.0 with UNITS_PROJ_FEET returns 5.0.
            switch (linearType) {
                case TMFormatUnits.LinearType.UNITS_INT_FEET:
                case TMFormatUnits.LinearType.UNITS_INT_FEET_INCHES:
                    x = Brimeto.Notelib.NLConvert.ConvertUnits(x, Brimeto.Notelib.Units.SurveyUnits.METERS, Brimeto.Notelib.Units.SurveyUnits.INTL_FEET);
                    break;
                case TMFormatUnits.LinearType.UNITS_PROJ_FEET:
                    break;
                case TMFormatUnits.LinearType.UNITS_NOT_SUPPORTED:
                    break;
                case TMFormatUnits.LinearType.UNITS_NO_LINEAR:
                    // This path uses the ElevationLength converter, while TpUnitsToMeters uses
                    // Length for the same type.
                    x = ((double)(Brimeto.SCS900.Framework.Converter.Converters.Instance.GetConverter(Brimeto.SCS900.Framework.Converter.ConverterTypes.ElevationLength).Convert(x)));
                    break;
                case TMFormatUnits.LinearType.UNITS_METERS:
                    break;
                case TMFormatUnits.LinearType.UNITS_US_FEET_INCHES:
                case TMFormatUnits.LinearType.UNITS_USSURVEY_FEET:
                    x = Brimeto.Notelib.NLConvert.ConvertUnits(x, Brimeto.Notelib.Units.SurveyUnits.METERS, Brimeto.Notelib.Units.SurveyUnits.US_FEET);
                    break;
            }
            return x;
        }
        
        public static double TpUnitsToMeters(double x, TMFormatUnits.LinearType linearType) {
            // Only the exact value -9.99e29 is caught here, and it maps to -9.99e27. A missing
            // value passed through MetersToTpUnits and then this method therefore ends as
            // -9.99e27.
            if (x == -9.99e29) {
                return -9.99e27;
            }
            switch (linearType) {
                case TMFormatUnits.LinearType.UNITS_INT_FEET:
                case TMFormatUnits.LinearType.UNITS_INT_FEET_INCHES:
                    x = Brimeto.Notelib.NLConvert.ConvertUnits(x, Brimeto.Notelib.Units.SurveyUnits.INTL_FEET, Brimeto.Notelib.Units.SurveyUnits.METERS);
                    break;
                case TMFormatUnits.LinearType.UNITS_PROJ_FEET:
                    break;
                case TMFormatUnits.LinearType.UNITS_NOT_SUPPORTED:
                    break;
                case TMFormatUnits.LinearType.UNITS_NO_LINEAR:
                    x = ((double)(Brimeto.SCS900.Framework.Converter.Converters.Instance.GetConverter(Brimeto.SCS900.Framework.Converter.ConverterTypes.Length).Convert(x)));
                    break;
                case TMFormatUnits.LinearType.UNITS_METERS:
                    break;
                case TMFormatUnits.LinearType.UNITS_US_FEET_INCHES:
                case TMFormatUnits.LinearType.UNITS_USSURVEY_FEET:
                    x = Brimeto.Notelib.NLConvert.ConvertUnits(x, Brimeto.Notelib.Units.SurveyUnits.US_FEET, Brimeto.Notelib.Units.SurveyUnits.METERS);
                    break;
            }
            return x;
        }
    }
}
