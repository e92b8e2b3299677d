// The example host calls the filter checks that the library keeps internal for its own forms.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PontoExemplo")]
