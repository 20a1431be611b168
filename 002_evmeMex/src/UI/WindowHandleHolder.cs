/*
 * Immutable record that carries a native window handle as a value.
 */
using System;

namespace evmeMex.UI;

internal record WindowHandleHolder(IntPtr WindowHandle);
