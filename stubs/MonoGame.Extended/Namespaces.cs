// Stands in for the MonoGame.Extended namespaces the game imports but uses nothing from.
namespace MonoGame.Extended { }
namespace MonoGame.Extended.ViewportAdapters { }
namespace MonoGame.Extended.TextureAtlases { }
namespace MonoGame.Extended.Screens { }
