using IntelligentPlanning;

/// <summary>The platform instances of the families other than DD.</summary>
partial class Class11
{
    public static LORNETIX lornetix = new LORNETIX();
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
    public static TORDALIX tordalix = new TORDALIX();
    public static JALDALIX jaldalix = new JALDALIX();
    public static VELTERA veltera = new VELTERA();
    public static JALVELIN jalvelin = new JALVELIN();
    public static NORVATOR norvator = new NORVATOR();
    public static VALVOLIA valvolia = new VALVOLIA();
}
