using System;
using System.Collections.Generic;

namespace BralaVia
{
	/// <summary>
	/// Administrador de componentes
	/// </summary>
    internal class CompMger
    {
        /// <summary>
        /// Lista de los componentes insertados en el circuito
        /// </summary>
        public static List<Component> CompsList = new List<Component>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CompMger()
        {

        }


		/// <summary>
		/// Encuentra por el ID
		/// </summary>
        public static Component Find(int iNr)
        {
            // Returns the first component whose Number matches; duplicates are not rejected, and
            // no match yields null.
            if (CompsList != null)
                return CompsList.Find(item => item.Number == iNr);
            else
                return null;
        }

        /// <summary>
        /// Returns a new list of matches, empty when none; null only if CompsList itself was
        /// cleared to null.
        /// </summary>
        public static List<Component> FindAll(CompType iCompType)
        {
            if (CompsList != null)
                return CompsList.FindAll(item => item.Type == iCompType);
            else
                return null;
        }

    }
}
