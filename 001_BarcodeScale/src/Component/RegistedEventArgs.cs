/*
 * Event data for registration events: Authc holds the stored authorization after success and is
 * null when constructed without one, as for Closed.
 */
using System;
using EPOS.Entity;

namespace BarcodeScale.Component
{
    public delegate void RegistedEventHandler(object sender, RegistedEventArgs e);
    public class RegistedEventArgs : EventArgs
    {
        public readonly Authc Authc;
        public RegistedEventArgs(Authc authc = null)
        {
            Authc = authc;
        }
    }
}
