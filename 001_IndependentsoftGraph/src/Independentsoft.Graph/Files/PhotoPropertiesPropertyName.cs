/*
 * Holds the property-name strings for photo metadata: camera make and model, exposure as a
 * numerator and a denominator, f-number, focal length, ISO and orientation.
 */
namespace Independentsoft.Graph.Files
{
    public static class PhotoPropertiesPropertyName
    {
        public const string CameraMake = "cameraMake";
        public const string CameraModel = "cameraModel";
        public const string ExposureDenominator = "exposureDenominator";
        public const string ExposureNumerator = "exposureNumerator";
        public const string FNumber = "fNumber";
        public const string FocalLength = "focalLength";
        public const string Iso = "iso";
        public const string Orientation = "orientation";
        /// <summary>
        /// The string is "takenDateTime", not "takenTime".
        /// </summary>
        public const string TakenTime = "takenDateTime";
    }
}
