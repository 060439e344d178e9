/*
 * Holds one member value with its ProMemberTypes tag and its runtime Type, as three public fields.
 */
using System;
namespace ProDataIPC
{
    public class ProMemberType
    {
        public ProMemberTypes   enum_Type;
        public Type             member_type;
        public object           member;

        public ProMemberType()
        {
        }
        /// <summary>
        /// Stores the arguments as given, without null checks or checking that the type matches the
        /// member.
        /// </summary>
        public ProMemberType(ProMemberTypes _enumType, Type _type, object _member)
        {
            enum_Type = _enumType;
            member_type = _type;
            member = _member;
        }
    
    }

}
