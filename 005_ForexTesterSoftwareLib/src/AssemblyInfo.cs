using System.Runtime.CompilerServices;

// The tests load their own language files into the shared Localizator.
[assembly: InternalsVisibleTo("Tests")]
