// Stand-in for Unity Ads: the scripts import the namespace and use nothing from it.
namespace UnityEngine.Advertisements
{
}
