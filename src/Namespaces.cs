// Namespaces of the maker's framework that the game's files import and take nothing from.
namespace UMT { }
namespace Tool { }
namespace Callator { }
namespace GameResource { }
namespace Howin { }
namespace BaseEvent.Input { }
namespace DynamicRiverLibrary { }
namespace TCommonent.Mapkit { }
namespace PetSystem { }
namespace UTools.Modbus { }
