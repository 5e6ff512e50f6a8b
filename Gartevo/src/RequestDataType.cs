namespace Gartevo
{
    /// <summary>
    /// Solicita al server la información en función del tipo de dato
    /// </summary>
    public enum RequestDataType : byte
    {
        /// <summary>
        /// No Definido.
        /// </summary>
        NA = 0,

        /// <summary>
        /// Todos los datos contenidos.
        /// </summary>
        AllData,

        /// <summary>
        /// Todos los estados de los elementos contenidos.
        /// </summary>
        AllElemsStates,

        /// <summary>
        /// Todas las Rutas activas.
        /// </summary>
        AllActivedRo,

        /// <summary>
        /// Todos los racks conectados.
        /// </summary>
        AllConectedRacks,

        /// <summary>
        /// Todos los datos de los SiBUs. 
        /// Cada SiBU recibirá una notificación de la lógica que seguirá.
        /// </summary>
        AllSiBUsData
    }
}
