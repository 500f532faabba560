namespace Welronia.BusinessRules.BTgl
{
    /// <summary>
    /// Tipo de cálculo de un BienestarTermico.
    /// </summary>
    public enum EnumTipoCalculador
    {
        IncomodidadTermicaGlobal,
        // El mismo cálculo global bajo otro nombre: Semaforo y SemaforoMensaje le responden igual.
        EvaluacionIncomodidadGlobal = IncomodidadTermicaGlobal,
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
