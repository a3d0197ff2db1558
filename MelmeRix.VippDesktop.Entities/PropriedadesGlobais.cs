using System;
using System.Security.Cryptography;
using System.Text;

namespace MelmeRix.VippDesktop.Entities
{
    /// <summary>
    /// Values shared by the screens and the layers for the running session.
    /// </summary>
    public static class PropriedadesGlobais
    {
        public static string IdUsuario { get; set; }

        /// <summary>
        /// Address the browser screens open first; the start sets it for the screen it opens.
        /// </summary>
        public static string UrlSiteInteracao { get; set; }

        /// <summary>
        /// Token sent to the service, derived from the user id (SHA-256, hexadecimal).
        /// </summary>
        public static string GerarTokenServico(string usuario)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(usuario ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }

    /// <summary>
    /// User and password of the AR service, read from the program's config at the start.
    /// </summary>
    public static class Globals
    {
        public static string Usr { get; set; }
        public static string Pwd { get; set; }
    }

    public class RetornoApi
    {
        public int StValido { get; set; }
        public string IdentificadorExterno { get; set; }
    }

    /// <summary>
    /// Steps of an inquiry (PI), in the order the form is filled; the results follow
    /// PI_AguardandoRetorno.
    /// </summary>
    public enum PassosPI
    {
        PI_Inicio,
        PI_MotivoAssunto,
        PI_Submotivo,
        PI_ClienteRemetente,
        PI_PossuiContrato,
        PI_NumeroContrato,
        PI_CartaoPostagem,
        PI_CodigoObjeto,
        PI_NomeRemetente,
        PI_DocumentoRemetente,
        PI_Telefone,
        PI_EmailResposta,
        PI_NomeDestinatario,
        PI_DocumentoDestinatario,
        PI_TipoEmbalagem,
        PI_Termos,
        PI_ConfirmaTermos,
        PI_Captcha,
        PI_Enviar,
        PI_AguardandoRetorno,
        PI_NaoRegistrado,
        PI_ManifestacaoRegistrada,
        PI_ProtocoloObtido,
        PI_ObjetoEntregue,
        PI_Registrado,
        PI_PrazoExpirado,
        PI_Erro,
        CriaçãoPI_Mensageria,
        CriaçãoPI_Manual,
        CriaçãoPI_MensageriaAutomatica,
        Conclusão,
        PIComErro
    }
}
