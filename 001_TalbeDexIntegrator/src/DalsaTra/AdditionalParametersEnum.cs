/*
 * Names the merchant data fields that can go out as additional parameters. Each field carries a
 * StringLength giving its maximum number of characters, for example UF 2, Country 3, MCC 4 and
 * Email 99. Members are numbered implicitly from 0.
 */
using System.ComponentModel.DataAnnotations;

namespace TalbeDex.Integrator.DalsaTra
{
    public enum AdditionalParametersEnum
    {
        [StringLength(22)]
        FantasyName,
        [StringLength(48)]
        Address,
        [StringLength(13)]
        City,
        [StringLength(02)]
        UF,
        [StringLength(03)]
        Country,
        [StringLength(10)]
        ZipCode,
        [StringLength(04)]
        MCC,
        [StringLength(14)]
        Document,
        [StringLength(11)]
        Phone,
        [StringLength(22)]
        Id,
        [StringLength(99)]
        Email,
        [StringLength(60)]
        FullMerchantName,
        [StringLength(01)]
        MerchantType,
        [StringLength(15)]
        MerchantCode
    }
}
