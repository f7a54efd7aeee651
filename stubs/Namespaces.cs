// Stand-in for two packages that the scripts name only in a `using`: the traffic system and
// Unity's standard image effects. Nothing of theirs is called.
namespace TrafficSystem { }

namespace UnityStandardAssets.ImageEffects { }
