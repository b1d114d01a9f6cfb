// Stand-in for the Boo and UnityScript runtimes: the scripts only name these namespaces and call
// nothing in them.
namespace Boo.Lang.Runtime { }
namespace UnityScript.Lang { }
