// Stands in for namespaces that game files import but never use. A namespace only reaches another assembly
// when it holds a type, so each one holds an internal marker class.
namespace Net.Game { class Marker { } }
namespace GameEnum { class Marker { } }
namespace GameMessageProtocol { class Marker { } }
namespace Beelzebub.Struct { class Marker { } }
namespace Beelzebub.Data { class Marker { } }
namespace com.pellator.data { class Marker { } }
namespace TDK.COUNTER { class Marker { } }
namespace SimpleFramework { class Marker { } }
namespace LuaInterface { class Marker { } }
