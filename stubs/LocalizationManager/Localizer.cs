// Stand-in for LocalizationManager, which loads a plug-in's translation files; this project ships
// none, so loading only makes sure that the game's Localization is set up.
namespace LocalizationManager
{
	public static class Localizer
	{
		public static void Load() => _ = Localization.instance;
	}
}
