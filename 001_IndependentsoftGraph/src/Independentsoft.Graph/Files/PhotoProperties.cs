/*
 * Holds camera metadata for a photo: make, model, exposure, f-number, focal length, ISO,
 * orientation and time taken, each copied from a JSON key by the internal constructor. Every field
 * is readonly, so the public constructor yields nulls, zeros and DateTime's default value.
 */
namespace Independentsoft.Graph.Files
{
    using System;

    public class PhotoProperties
    {
        private readonly string cameraMake;
        private readonly string cameraModel;
        /// <summary>
        /// The exposure is kept as two separate doubles and nothing here divides them, so a
        /// denominator of 0 causes no error in this class. Callers forming a ratio such as 1 over
        /// 250 must check it first.
        /// </summary>
        private readonly double exposureDenominator;
        private readonly double exposureNumerator;
        private readonly double fNumber;
        private readonly double focalLength;
        private readonly int iso;
        private readonly int orientation;
        private readonly DateTime takenTime;

        public string CameraMake
        {
            get { return cameraMake; }
        }

        public string CameraModel
        {
            get { return cameraModel; }
        }

        public double ExposureDenominator
        {
            get { return exposureDenominator; }
        }

        public double ExposureNumerator
        {
            get { return exposureNumerator; }
        }

        public double FNumber
        {
            get { return fNumber; }
        }

        public double FocalLength
        {
            get { return focalLength; }
        }

        public int Iso
        {
            get { return iso; }
        }

        public int Orientation
        {
            get { return orientation; }
        }

        public DateTime TakenTime
        {
            get { return takenTime; }
        }

        public PhotoProperties()
        {
        }

        internal PhotoProperties(Json.Parser.JsonObject jsonObject)
        {
            cameraMake = jsonObject.GetStringValue("cameraMake");
            cameraModel = jsonObject.GetStringValue("cameraModel");
            exposureDenominator = jsonObject.GetDoubleValue("exposureDenominator");
            exposureNumerator = jsonObject.GetDoubleValue("exposureNumerator");
            fNumber = jsonObject.GetDoubleValue("fNumber");
            focalLength = jsonObject.GetDoubleValue("focalLength");
            iso = jsonObject.GetIntValue("iso");
            orientation = jsonObject.GetIntValue("orientation");
            // Read from the key "takenDateTime", not "takenTime".
            takenTime = jsonObject.GetDateTimeValue("takenDateTime");
        }
    }
}
