using System.Text.RegularExpressions;

namespace MelmeRix.VippDesktop
{
    /// <summary>
    /// Checks postal tracking codes: 2 letters, 8 digits, a check digit and 2 letters.
    /// </summary>
    public class Validador
    {
        private static readonly int[] pesos = { 8, 6, 4, 2, 3, 5, 9, 7 };

        /// <summary>
        /// The check digit comes from the 8 digits weighted 8 6 4 2 3 5 9 7, summed, modulo 11:
        /// remainder 0 gives 5, remainder 1 gives 0, otherwise 11 minus the remainder.
        /// </summary>
        public bool ValidaEtiqueta(string etiqueta)
        {
            if (etiqueta == null || !Regex.IsMatch(etiqueta, "^[a-zA-Z]{2}[0-9]{9}[a-zA-Z]{2}$"))
            {
                return false;
            }

            int soma = 0;
            for (int i = 0; i < pesos.Length; i++)
            {
                soma += (etiqueta[i + 2] - '0') * pesos[i];
            }

            int resto = soma % 11;
            int digito = resto == 0 ? 5 : resto == 1 ? 0 : 11 - resto;
            return digito == etiqueta[10] - '0';
        }
    }
}
