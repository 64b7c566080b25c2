// The namespace UnityPrototype.Manager that BadEnd.cs names in a using directive; nothing in it is
// called, and a namespace needs one type to exist.
namespace UnityPrototype.Manager
{
	internal static class NamespaceHolder {}
}
