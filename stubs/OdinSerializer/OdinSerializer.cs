// Stand-in for the OdinSerializer namespace: the game imports it and uses nothing from it.
namespace OdinSerializer { internal static class Namespace { } }
