/*
 * Window procedure signature: window handle, message code, two native-sized parameters.
 */
using System;


namespace Elnovex.RFID.Enumerations
{
    public delegate nint WndProcDelegate(nint hWnd, uint msg, nint wParam, nint lParam);
}
