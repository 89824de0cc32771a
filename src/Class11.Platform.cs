using IntelligentPlanning;

/// <summary>
/// The platform instances: one per platform the main window's constructor can choose by
/// AppInfo.Biaoshi, and the current one in ptbase_0.
/// </summary>
partial class Class11
{
    public static PTBase ptbase_0;

    public static LORNETIX lornetix = new LORNETIX();
    public static FENNOFEN fennofen = new FENNOFEN();
    public static FENLAREX fenlarex = new FENLAREX();
    // CXGOL: the OL platform of the DD family
    public static OLZX pelrivik = new OLZX();
    public static PRIVODOR privodor_0 = new PRIVODOR();
    // CXGSH, CXGYD, CXGTD: the SH, YD and TD platforms of the PRIVODOR family
    public static PRIVODOR talvitia = new PRIVODOR();
    public static TALDATIA taldatia = new TALDATIA();
    public static MIVIDOR mividor = new MIVIDOR();
    public static ZALRIVIO zalrivio = new ZALRIVIO();
    public static NORRIREX norrirex = new NORRIREX();
    public static EVVOFEN evvofen = new EVVOFEN();
    public static OBVONO obvono = new OBVONO();
    public static PRIVODOR melrimex = new PRIVODOR();
    public static SYTANIX sytanix = new SYTANIX();
    public static PRIVODOR bridaria = new PRIVODOR();
    public static FENRIFEN fenrifen = new FENRIFEN();
    public static PRILENOR prilenor = new PRILENOR();
    public static JALLAVIK jallavik = new JALLAVIK();
    public static CYTEREL cyterel = new CYTEREL();
    public static TORDALIX tordalix = new TORDALIX();
    public static JALDALIX jaldalix = new JALDALIX();
    public static VELTERA veltera = new VELTERA();
    public static JALVELIN jalvelin = new JALVELIN();
    public static NORVATOR norvator = new NORVATOR();
    public static VALVOLIA valvolia = new VALVOLIA();

    // Platforms the code only compares with: brivavo_0, valbeza_0 and dordator_0 share
    // FENNOFEN's lottery naming (DD family); sund_0 logs in with a hang-up token.
    public static DDYL brivavo_0 = new DDYL();
    public static DDYL valbeza_0 = new DDYL();
    public static DDYL dordator_0 = new DDYL();
    public static DDYL sund_0 = new DDYL();
}
