using System.ComponentModel;
using TalbeDex.Integrator.DalsaTra;

namespace TalbeDex.Integrator.Core.Enums
{
    /// <summary>
    /// Card network enum.
    /// </summary>
    [DefaultValue(None)]
    public enum CardNetworkEnum
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// Visa Credit Card Network.
        /// </summary>
        [SitefCode("1")]
        [SitefProduct(Rede = "CREDITO", Cielo = "CREDITO")]
        [InstitutionName(Rede = "VISA", Cielo = "VISA CREDITO", Banrisul = "VISA", Stone = "VISA", PaymentMethod = PaymentMethodEnum.Credit)]
        VisaCredito = 1,
        /// <summary>
        /// Visa Debit Card Network.
        /// </summary>
        [SitefCode("20002")]
        [SitefProduct(Rede = "VISA ELECTRON", Cielo = "VISA ELECTRON")]
        [InstitutionName(Rede = "VISA ELECTRON", Cielo = "VISA ELECTRON", Banrisul = "VISA", Stone = "VISA ELECTRON", PaymentMethod = PaymentMethodEnum.Debit)]
        VisaElectron = 2,
        /// <summary>
        /// Mastercard Credit Card Network.
        /// </summary>
        [SitefCode("2")]
        [SitefProduct(Rede = "MASTERCARD", Cielo = "MASTERCARD")]
        [InstitutionName(Rede = "MASTERCARD", Cielo = "MASTERCARD", Banrisul = "MASTERCARD", Stone = "MASTERCARD", PaymentMethod = PaymentMethodEnum.Credit)]
        Mastercard = 3,
        /// <summary>
        /// Maestro Debit Card Network.
        /// </summary>
        [SitefCode("20001")]
        [InstitutionName(Rede = "MAESTRO", Cielo = "MAESTRO", Banrisul = "MASTERCARD", Stone = "MAESTRO", PaymentMethod = PaymentMethodEnum.Debit)]
        Maestro = 4,
        /// <summary>
        /// Amex Credit Card Network.
        /// </summary>
        [SitefCode("4")]
        [InstitutionName(Rede = "AMEX", Cielo = "AMEX")]
        Amex = 5,
        /// <summary>
        /// Diners Credit Card Network.
        /// </summary>
        [SitefCode("3")]
        [InstitutionName(Cielo = "DINERS")]
        Diners = 6,
        /// <summary>
        /// Hipercard Credit Card Network.
        /// </summary>
        [SitefCode("12")]
        [SitefProduct(Rede = "HIPERCARD CREDITO", Cielo = "HIPERCARD CREDITO")]
        [InstitutionName(Rede = "HIPERCARD", Cielo ="HIPERCARD")]
        Hipercard = 7,
        /// <summary>
        /// Sorocred Credit Card Network.
        /// </summary>
        [SitefCode("15")]
        [InstitutionName(Cielo = "SOROCRED")]
        Sorocred = 9,
        /// <summary>
        /// Banrisul Debit Card Network.
        /// </summary>
        [SitefCode("20085")]
        [InstitutionName(Cielo = "BANRISUL", Banrisul = "BANRICOMPRAS", PaymentMethod = PaymentMethodEnum.Debit)]
        Banrisul = 10,
        /// <summary>
        /// Elo Credit Card Network.
        /// </summary>
        [SitefCode("31")]
        [InstitutionName(Cielo = "ELO CREDITO", Rede = "ELO CREDITO", Banrisul = "ELO", PaymentMethod = PaymentMethodEnum.Credit)]
        Elo = 11,
        /// <summary>
        /// Elo Debit Card Network.
        /// </summary>
        [SitefCode("20032")]
        [SitefProduct(Rede = "ELO DEBITO", Cielo = "ELO DEBITO")]
        [InstitutionName(Cielo = "ELO DEBITO", Rede = "ELO DEBITO", Banrisul = "ELO", PaymentMethod = PaymentMethodEnum.Debit)]
        EloDebito = 13,
        /// <summary>
        /// Hiper Card Network
        /// </summary>
        [SitefProduct(Rede = "HIPER", Cielo = "HIPER")]
        Hiper = 15,
        /// <summary>
        /// Agiplan Card Network
        /// </summary>
        [SitefCode("275")]
        [InstitutionName(Cielo = "CREDITO")]
        AGIPLAN = 16,
        /// <summary>
        /// Banescard Credit Card Network.
        /// </summary>
        [SitefCode("35")]
        [InstitutionName(Cielo = "BANESCARD")]
        BANESCARD = 17,
        /// <summary>
        /// Credz Credit Card Network.
        /// </summary>
        [SitefCode("70")]
        [InstitutionName(Cielo = "CREDZ")]
        CREDZ = 18,
        /// <summary>
        /// Jcb Credit Card Network.
        /// </summary>
        [SitefCode("11")]
        [InstitutionName(Cielo = "JCB")]
        JCB = 19,
        /// <summary>
        /// Cabal Credit Card Network.
        /// </summary>
        [SitefCode("30")]
        [InstitutionName(Cielo = "CABAL CREDITO")]
        CABAL = 20,
        /// <summary>
        /// Credsystem Credit Card Network.
        /// </summary>
        [SitefCode("57")]
        [InstitutionName(Cielo = "CREDSYSTEM CREDITO")]
        MAIS = 21,
        /// <summary>
        /// Banescard Debit Card Network.
        /// </summary>
        [SitefCode("20036")]
        [InstitutionName(Cielo = "BANESCARD DEBITO")]
        BanescardDebito = 25,
        /// <summary>
        /// Cabal Debit Card Network.
        /// </summary>
        [SitefCode("20003")]
        [InstitutionName(Cielo = "CABAL DEBITO")]
        CabalDebito = 26,
        /// <summary>
        /// Hiper Debit Card Network.
        /// </summary>
        [SitefCode("20037")]
        [InstitutionName(Cielo = "HIPER DEBITO")]
        HiperDebito = 27,
        /// <summary>
        /// Redeshop
        /// </summary>
        [InstitutionName(Cielo = "REDESHOP")]
        [SitefCode("8")]
        Redeshop = 28
    }
}
