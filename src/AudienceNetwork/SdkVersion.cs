/*
 * Exposes a fixed build version string for the AudienceNetwork namespace.
 */
namespace AudienceNetwork {
    public class SdkVersion {
        public static string Build {
            get {
                return "4.22.0";
            }
        }
    }
}
