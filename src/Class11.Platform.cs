using IntelligentPlanning;

/// <summary>
/// The platform instances: one per platform the main window's constructor can choose by
/// AppInfo.Biaoshi, and the current one in ptbase_0.
/// </summary>
partial class Class11
{
    public static FENNOFEN fennofen = new FENNOFEN();
    public static FENLAREX fenlarex = new FENLAREX();
    public static FENRIFEN fenrifen = new FENRIFEN();
    public static PRILENOR prilenor = new PRILENOR();
    public static JALLAVIK jallavik = new JALLAVIK();
    public static CYTEREL cyterel = new CYTEREL();

    // Platforms the code only compares with: brivavo_0, valbeza_0 and dordator_0 share
    // FENNOFEN's lottery naming (DD family); sund_0 logs in with a hang-up token.
    public static DDYL brivavo_0 = new DDYL();
    public static DDYL valbeza_0 = new DDYL();
    public static DDYL dordator_0 = new DDYL();
    public static DDYL sund_0 = new DDYL();
}
