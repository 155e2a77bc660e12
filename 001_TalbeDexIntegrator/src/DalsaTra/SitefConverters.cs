/*
 * Static helpers that turn raw Sitef field text into integrator values (dates, card type,
 * acquirer, card network) and format values back into Sitef text. Enum lookups go through
 * GetEnumFromAttribute: input is normalized first, then each member's SitefCodeAttribute or
 * InstitutionName attribute is tested with a predicate.
 */
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;
using System;
using System.Globalization;

namespace TalbeDex.Integrator.DalsaTra
{
    public class SitefConverters
    {
        public static DateTime DateTimeConverter( string value )
        {
            // Text not laid out exactly as the format constant throws FormatException instead of
            // returning a default.
            return DateTime.ParseExact( value, DateHelper.FULL_INVERTED_COMPACT_24H_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None );
        }

        public static PaymentMethodEnum CardTypeConverter( string value )
        {
            if ( value == null )
            {
                return PaymentMethodEnum.Other;
            }

            // Only the first two characters are read, so a shorter value makes Substring throw.
            // For example, "03..." gives 3, which is returned only if 3 is a defined member;
            // otherwise, or for a non-numeric prefix, the result is Other.
            if ( Int32.TryParse( value.Substring( 0, 2 ), out int iCardType ) )
            {
                var cardType = (PaymentMethodEnum)iCardType;

                if ( Enum.IsDefined( typeof( PaymentMethodEnum ), cardType ) )
                {
                    return cardType;
                }
            }

            return PaymentMethodEnum.Other;
        }

        public static AcquirerEnum AcquirerConverter( string value )
        {
            // Leading zeros are removed so "005" matches Code "5"; "000" becomes the empty string
            // and a null value throws.
            value = value.TrimStart( '0' );

            return Core.Enums.EnumExtensions.GetEnumFromAttribute<AcquirerEnum, SitefCodeAttribute>( attribute =>
             {
                 return attribute.Code.Equals( value );
             } );
        }

        public static CardNetworkEnum CardNetworkConverter( string value )
        {
            // Same leading-zero normalization as AcquirerConverter, matched against the network
            // codes.
            value = value.TrimStart( '0' );

            return Core.Enums.EnumExtensions.GetEnumFromAttribute<CardNetworkEnum, SitefCodeAttribute>( attribute =>
            {
                return attribute.Code.Equals( value );
            } );
        }

        /// <summary>
        /// acquirer names an InstitutionName property such as "Cielo"; with no such property or no
        /// name, nothing matches and None is returned. The name match ignores case and surrounding spaces.
        /// </summary>
        public static CardNetworkEnum InstitutionNameConverter( string value, string acquirer, PaymentMethodEnum cardType )
        {
            // A null value stays null, and string.Equals against null is false, so no member can
            // match.
            value = value?.Trim();

            return Core.Enums.EnumExtensions.GetEnumFromAttribute<CardNetworkEnum, InstitutionName>( attribute =>
            {
                // Reads the property whose name is given in acquirer; an unknown name gives null
                // and that member is skipped.
                object acquirerValue = typeof( InstitutionName ).GetProperty( acquirer )?.GetValue( attribute, null );

                if ( acquirerValue == null )
                {
                    return false;
                }

                // For Banrisul only, a member tied to a specific payment method matches only when
                // cardType equals it; members marked Other apply to every card type.
                if ( AcquirerEnum.Banrisul.EqualsToValue( acquirer ) )
                {
                    if ( !attribute.PaymentMethod.Equals( PaymentMethodEnum.Other ) &&
                        !attribute.PaymentMethod.Equals( cardType ) )
                    {
                        return false;
                    }
                }

                var name = (string)acquirerValue;

                // Case is ignored, so an input of "visa" would match a stored "VISA".
                return name.Equals( value, StringComparison.InvariantCultureIgnoreCase );
            } );
        }

        public static string FormatSecurityCode( string value )
        {
            // Only the exact uppercase "N" and "I" are mapped to "0" and "1"; any other text is
            // returned unchanged.
            if ( value.Equals( "N" ) )
                value = "0";

            else if ( value.Equals( "I" ) )
                value = "1";

            return value;
        }

        public static string FormatDateTimeToMMYY( DateTime value )
        {
            return value.ToString( DateHelper.SHORT_SHORT_DATE_COMPACT_FORMAT );
        }

        public static string FormatDateTimeToDDMMYYYY( DateTime value )
        {
            return value.ToString( DateHelper.SHORT_DATE_COMPACT_FORMAT );
        }

        public static string FormatAdditionalParameter( AdditionalParametersEnum parameterEnum, string value )
        {
            // A missing or empty value produces no entry at all, not a zero-length one.
            if ( value == null || value.Length == 0 )
            {
                return "";
            }

            // Truncates to the member's StringLength maximum; a member without that attribute
            // fails here.
            var maxLength = parameterEnum.GetAttribute<System.ComponentModel.DataAnnotations.StringLengthAttribute>().MaximumLength;
            value = value.Substring( 0, Math.Min( value.Length, maxLength ) );

            // Builds a two-digit id, a two-digit length, then the text: member 5 with "ABC" gives
            // "05" + "03" + "ABC" = "0503ABC".
            return ( (int)parameterEnum ).ToString( "D2" ) + value.Length.ToString( "D2" ) + value;
        }
    }
}
