// Namespaces of the maker's framework that the game's files import.
namespace UTools.Modbus { }
