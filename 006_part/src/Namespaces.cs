// Namespaces of the maker's framework that 006's files import and take nothing from.
namespace Howin { }
namespace BaseEvent.Input { }
namespace DynamicRiverLibrary { }
namespace TCommonent.Mapkit { }
namespace PetSystem { }
