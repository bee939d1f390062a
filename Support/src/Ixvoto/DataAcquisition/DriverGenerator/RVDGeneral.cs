/*
 * Holds general settings as integer properties plus one image string, each passing straight
 * through to its backing field without validation, so any value, negative included, is stored as
 * given.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator
{
    public class RVDGeneral
    {
        /// <summary>
        /// Every integer field here starts at zero, so an unfilled instance reports zero for each
        /// setting.
        /// </summary>
        private int policarbonato = 0;
        public int Policarbonate
        {
            get { return policarbonato; }
            set { policarbonato = value; }
        }

        /// <summary>
        /// Unlike the integer fields, this has no initializer, so BackgroundImage is null until
        /// set.
        /// </summary>
        private string backgroundImage;
        public string BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        private int left = 0;
        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        private int top = 0;
        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        private int blinkTime = 0;
        public int BlinkTime
        {
            get { return blinkTime; }
            set { blinkTime = value; }
        }

        private int keyPressTime = 0;
        public int KeyPressTime
        {
            get { return keyPressTime; }
            set { keyPressTime = value; }
        }

        /// <summary>
        /// OffsetX and OffsetY are stored independently of Left and Top; nothing here combines
        /// them.
        /// </summary>
        private int offsetX = 0;
        public int OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; }
        }

        private int offsetY = 0;
        public int OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }
    }
}
