// Stand-in for the prime31 namespace com.p31studios.Resties, which a file of the game imports
// and uses nothing from; it holds no member.
namespace com.p31studios.Resties
{
	internal static class NamespaceHolder
	{
	}
}
