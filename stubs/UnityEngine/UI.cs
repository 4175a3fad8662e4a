// Stand-in for Unity's UnityEngine.UI: CarMove2 imports the namespace and uses none of its types.
namespace UnityEngine.UI
{
}
