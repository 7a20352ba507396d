using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.Common;
using ForexSpeedUp.Forms;
using Microsoft.Win32;
using System.Resources;
using CommonLib.UI;

[assembly: System.Reflection.AssemblyTitleAttribute("ForexSpeedUp")]
[assembly: System.Reflection.AssemblyDescriptionAttribute("")]
[assembly: System.Reflection.AssemblyConfigurationAttribute("")]
[assembly: System.Reflection.AssemblyCompanyAttribute("Sample Vendor")]
[assembly: System.Reflection.AssemblyProductAttribute("Forex Speed up")]
[assembly: System.Reflection.AssemblyCopyrightAttribute("Copyright © Sample Vendor 2016")]
[assembly: System.Reflection.AssemblyTrademarkAttribute("")]
[assembly: System.Reflection.AssemblyCultureAttribute("")]
[assembly: System.Runtime.InteropServices.ComVisibleAttribute(false)]
[assembly: System.Runtime.InteropServices.GuidAttribute("d05f551a-72b8-4466-84b8-07fd37965fb5")]
[assembly: System.Reflection.AssemblyVersionAttribute("2.1.1.1")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("2.1.1.1")]

