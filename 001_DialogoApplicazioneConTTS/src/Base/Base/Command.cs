using System;
using System.Collections.Generic;

namespace Base
{
    /// <summary>
    /// Comando di una griglia o di una cella (es. "Salta a Griglia" con i suoi parametri).
    /// </summary>
    [Serializable]
    public class Command
    {
        public string Name;
        public List<string> Parameters = new List<string>();

        public Command()
        {
        }

        public Command(string name)
        {
            Name = name;
        }

        public Command(string name, List<string> parameters)
        {
            Name = name;
            Parameters = parameters ?? new List<string>();
        }

        /// <summary>
        /// Il comando come lista di stringhe: nome seguito dai parametri.
        /// </summary>
        public List<string> ToStringList()
        {
            List<string> res = new List<string>();
            res.Add(Name);
            if (Parameters != null)
                res.AddRange(Parameters);
            return res;
        }
    }
}
