// Namespaces the scripts import that give them nothing they use.
namespace UnityEngine.UI { }
namespace EnumSpace { }
namespace com.ootii.Messages { }
namespace GoogleMobileAds { }
