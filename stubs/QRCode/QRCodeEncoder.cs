// Stand-in for the QR code encoder library that Gfunc.CreateQRCode uses, which no registry
// serves here: it hands the work on to the QRCoder package (byte mode, the version, error
// correction level and module scale the caller sets).
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public int QRCodeScale { get; set; }
        public int QRCodeVersion { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        public Bitmap Encode(string content)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, (QRCodeGenerator.ECCLevel)QRCodeErrorCorrect, true, false, QRCodeGenerator.EciMode.Default, QRCodeVersion))
            using (global::QRCoder.QRCode code = new global::QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
