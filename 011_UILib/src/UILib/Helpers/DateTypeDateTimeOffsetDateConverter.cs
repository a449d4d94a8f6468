/*
 * Converts among DateTimeOffset, DateTime and string for the type-descriptor framework, with
 * DateTime as the favoured target. ConvertTo handles the two date types and parsed strings itself,
 * and a parsed string comes back as a DateTime whatever type was asked for; anything else goes to
 * DateTimeOffsetConverter. ConvertFrom passes a DateTimeOffset through, widens a DateTime to a
 * DateTimeOffset and leaves other input to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace UILib.Helpers
{
    public class DateTypeDateTimeOffsetDateConverter : DateTimeOffsetConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(DateTime)) return true;

            // String is reported as unsupported, yet ConvertTo below still returns a short date
            // string when it is asked for one directly.
            if (destinationType == typeof(String)) return false; // not for string conversion


            return base.CanConvertFrom(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            //don't convert if not necessary
            if (value.GetType() == destinationType) return value;
            if (value is DateTimeOffset)
            {
                if (destinationType == typeof(DateTimeOffset)) return (DateTimeOffset)value;
                // Keeps only the clock time, so 10:00 +02:00 becomes a DateTime of 10:00 with Kind
                // Unspecified and the offset is lost.
                if (destinationType == typeof(DateTime)) return ((DateTimeOffset)value).DateTime; 
            }
            else if (value is DateTime)
            {
                // The cast applies the local offset to Local or Unspecified values and a zero
                // offset to Utc values.
                if (destinationType == typeof(DateTimeOffset)) return (DateTimeOffset)(DateTime)value;
                if (destinationType == typeof(DateTime)) return (DateTime)value;
                if (destinationType == typeof(String)) return ((DateTime)value).ToShortDateString();
            } 



            

            if (value is string)
            {
                string wVal = (string)value;

                

                var wDTO = new DateTimeOffset();

                // A string that fails to parse falls through to the base converter below.
                if (DateTimeOffset.TryParse(wVal, out wDTO))
                {
                    return wDTO.DateTime;
                }
                
            }
            // src or dest is not datetime or DateTimeOffest --> calls ConvertFrom/ ConvertTo of DateTimeOffsetConverter 
            //as last resort


            var wRet = base.ConvertTo(context, culture, value, destinationType);

            return wRet;
        }


        // TypeConverter converting from source type to specified destination type 
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(DateTimeOffset) || sourceType == typeof(DateTime)) return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // On failure a line is written to the console and the base conversion runs once more,
            // and its result or exception reaches the caller.
            try
            {
                if (value is DateTimeOffset) return (DateTimeOffset)value;
                else if (value is DateTime) return (DateTimeOffset)(DateTime)value;

                var wTemp = base.ConvertFrom(context, culture, value); //--> calls ConvertFrom of DateTimeOffsetConverter


                return wTemp;
            }
            catch
            {

                Console.WriteLine("--------------------- cannot convert from datetime to datetimeoffset in datetimeconverter ------------------");

                return base.ConvertFrom(context, culture, value);


            }
        }




    }



}
