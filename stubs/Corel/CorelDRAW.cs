/*
 * Stand-in for CorelDRAW's application object (Corel.Interop.CorelDRAW), a host program that is not
 * rebuilt here (see README). Every Application sees the same running session, whose active shape
 * the caller that plays the user sets.
 */
using Corel.Interop.VGCore;

namespace Corel.Interop.CorelDRAW
{
    public class Application
    {
        private static Shape _activeShape;

        /// <summary>
        /// The shape selected in the session's document.
        /// </summary>
        public Shape ActiveShape
        {
            get { return _activeShape; }
            set { _activeShape = value; }
        }
    }
}
