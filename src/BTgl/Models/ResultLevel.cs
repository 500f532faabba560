namespace Welronia.Apps.BTgl.Models
{
    /// <summary>
    /// How satisfactory a result is, from 0 (best) to 3 (worst), as the business rules grade it.
    /// </summary>
    public enum ResultLevel
    {
        VerySatisfactory = 0,
        Satisfactory = 1,
        Unsatisfactory = 2,
        VeryUnsatisfactory = 3
    }
}
