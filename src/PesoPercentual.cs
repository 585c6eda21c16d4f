using System;
using System.Globalization;

namespace DashBoard
{
    /// <summary>
    /// One day's weight of a month's goal, as the weight grid of frmParametros lists it.
    /// </summary>
    public class PesoPercentual
    {
        /// <summary>Weekday of MTA_DATA, abbreviated in pt-BR ("seg", "ter"...), as atualizaPesos fills it.</summary>
        public string DiaSemana => MTA_DATA.ToString("ddd", new CultureInfo("pt-BR"));

        public DateTime MTA_DATA { get; set; }

        /// <summary>Fraction of the month's goal (0.0333 = 3.33%).</summary>
        public decimal MTA_PESO { get; set; }
    }
}
