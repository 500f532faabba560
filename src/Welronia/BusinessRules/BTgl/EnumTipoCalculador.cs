/*
 * Declares two enums: five calculation kinds, one global and four local, and a result colour that
 * includes a no-colour member.
 */
namespace Welronia.BusinessRules.BTgl
{
    /// <summary>
    /// Tipo de cálculo de un BienestarTermico.
    /// </summary>
    public enum EnumTipoCalculador
    {
        IncomodidadTermicaGlobal,
        IncomodidadLocalTasaCorrienteAire,
        IncomodidadLocalDiferenciaTemperaturaVerticalAire,
        IncomodidadLocalSueloCalienteFrio,
        IncomodidadLocalAsimetriaRadianteTemperatura
    }

    public enum ColorResultado
    {
        SinColor,
        Verde,
        Rojo
    }
}
