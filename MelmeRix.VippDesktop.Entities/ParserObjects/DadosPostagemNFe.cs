/*
 * Models an NFe posting as a tree: DadosPostagemNFe holds the session fields plus one NotaFiscal,
 * Destinatario and VolumeObjeto, and VolumeObjeto holds a DeclaracaoConteudo whose ItemConteudo
 * list carries the declared items. Every nested object and the item list are created with their
 * parent, so code can write a field such as Destinatario.Cep without a null check, while every
 * string field starts null. Amounts, dates and measures stay strings as read; only the item id and
 * quantity are int.
 */
using System.Collections.Generic;

namespace MelmeRix.VippDesktop.Entities.ParserObjects
{
    /// <summary>
    /// A posting read from an electronic invoice (NFe); the NFe screen fills its parts in place.
    /// </summary>
    public class DadosPostagemNFe
    {
        public string IdUsuario { get; set; }
        public string Site { get; set; }
        public string PaginaParaInicio { get; set; }
        public string TokenArquivo { get; set; }
        public NotaFiscal NotaFiscal { get; set; } = new NotaFiscal();
        public Destinatario Destinatario { get; set; } = new Destinatario();
        public VolumeObjeto VolumeObjeto { get; set; } = new VolumeObjeto();
    }

    public class NotaFiscal
    {
        public string SerieNotaFiscal { get; set; }
        public string NrNotaFiscal { get; set; }
        public string DtNotaFiscal { get; set; }
        public string VlrTotalNota { get; set; }
        public string ProtocoloNotaFiscal { get; set; }
        public string Observacao { get; set; }
    }

    public class Destinatario
    {
        public string Nome { get; set; }
        public string CnpjCpf { get; set; }
        public string IeRg { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string Cep { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
    }

    public class VolumeObjeto
    {
        public string Peso { get; set; }
        public string Altura { get; set; }
        public string Largura { get; set; }
        public string Comprimento { get; set; }
        public string ObservacaoUm { get; set; }
        public DeclaracaoConteudo DeclaracaoConteudo { get; set; } = new DeclaracaoConteudo();
    }

    public class DeclaracaoConteudo
    {
        /// <summary>
        /// Starts empty rather than null, so for an NFe with no items a loop over it simply runs no
        /// times.
        /// </summary>
        public List<ItemConteudo> ItemConteudo { get; set; } = new List<ItemConteudo>();
    }

    public class ItemConteudo
    {
        public int IdConteudo { get; set; }
        public string DescricaoConteudo { get; set; }
        public int Quantidade { get; set; }
        public string Valor { get; set; }
    }
}
