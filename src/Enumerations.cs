/*
 * Declares two enumerations whose members are distinct powers of two, so several can be combined
 * into one bitwise mask.
 */
namespace WinAppConfigAdmin
{
    public enum LOGINMODE
    {
        WAVE_MOBILE = 1,
        WAVE_TABLET = 2,
        AERO = 4,
        HTML5_DESKTOP = 8,
        HTML5_TABLET = 16,
        HTML5_MOBILE = 32,
        API_WEB = 64,
        API_MOBILE = 128,
        PHOENIX_MOBILE = 256,
        PHOENIX_TABLET = 512,
        AERO_LITE = 1024
    }

    [System.Flags]
    public enum SEGMENTS : short
    {
        NSE_EQ = 1,
        NSE_DERIVATIVE = 2,
        BSE_DERIVATIVE = 4,
        BSE_EQ = 8,
        MCX_FUT = 16,
        NCDEX_DERIVATIVE = 64,
        NSEL_SPOT = 256,
        MSX_CURR = 1024,
        MSX_EQ = 512,
        MSX_DERIVATIVE = 4096,
        DSE_EQ = 8192,
        NMCE = 16384,
        NSECDS = 2048
    }
}
