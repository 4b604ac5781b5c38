// Stand-in for the LocalizationManager library: it feeds the game's localization, which is not here, and CalsaTra
// ships no translation file, so there is nothing to load.
namespace LocalizationManager
{
    public static class Localizer
    {
        public static void Load()
        {
        }
    }
}
