// Stand-in for UnityEngine.SocialPlatforms: only the namespace, which AdWhenTouched.cs names in a using.
namespace UnityEngine.SocialPlatforms
{
}
