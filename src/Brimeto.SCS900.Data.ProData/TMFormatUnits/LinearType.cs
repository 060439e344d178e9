namespace Brimeto.SCS900.Data.ProData.TMFormatUnits {
    
    
    /// <summary>
    /// Feet-and-inches members convert the same as their plain-feet counterparts in TpUnitsApi.
    /// </summary>
    public enum LinearType {
        
        UNITS_INT_FEET = 0,
        
        UNITS_INT_FEET_INCHES = 1,
        
        UNITS_PROJ_FEET = 2,
        
        UNITS_NOT_SUPPORTED = 3,
        
        UNITS_NO_LINEAR = 4,
        
        UNITS_METERS = 5,
        
        UNITS_US_FEET_INCHES = 6,
        
        UNITS_USSURVEY_FEET = 7,
    }
}
