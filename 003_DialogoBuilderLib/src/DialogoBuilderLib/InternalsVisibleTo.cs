// I task interni della libreria (backup, predefinite, strumenti del Painter) sono provati dai test del progetto.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Dialogo.Tests")]
