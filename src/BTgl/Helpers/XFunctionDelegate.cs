namespace Welronia.Apps.BTgl.Helpers
{
    /// <summary>
    /// A function drawn on a chart: the y for an x.
    /// </summary>
    public delegate double XFunctionDelegate(double x);
}
