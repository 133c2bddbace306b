// Namespaces of the maker's framework that the game's files import and take nothing from.
namespace UMT { }
namespace Tool { }
namespace Callator { }
namespace GameResource { }
