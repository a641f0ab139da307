// Stand-in for Microsoft.Xna.Framework.Storage and Microsoft.Xna.Framework.Net, which MonoGame
// does not have. The game only names them in using lines, so empty namespaces are enough.
namespace Microsoft.Xna.Framework.Storage
{
}

namespace Microsoft.Xna.Framework.Net
{
}
