// Namespaces that the first commit imports and that no file of this fragment fills.
namespace ComponentEngine.Core
{
}

namespace ComponentEngine.ActorBuilder
{
}

namespace CorrelateLib
{
}
