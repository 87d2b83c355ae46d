// Namespaces that only a using line names.
namespace Shared.Pages { }
namespace Shared.Raycast { }
namespace Spine_Team_XNA { }
namespace LargestRectangle { }
namespace Pet_Crush_Legend { }
namespace Pet_Crush_Legend.Code_Files { }
namespace Toy_Blast_2.Code_Files { }
namespace Panda_Farm_Rescue.Toy_Blast_Mode { }
