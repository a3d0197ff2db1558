using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelmeRix.VippDesktop.Entities.ValueObjects
{
    public enum ArStatus { Pendente, Pronto, Erro, Disponível, Inválido }

    /// <summary>
    /// A delivery receipt (AR): its code, image and state.
    /// </summary>
    public class AR
    {
        public string NumeroAR { get; set; }
        public ArStatus ArStatus { get; set; }
        public DateTime DtBaixa { get; set; }
        public string CaminhoImagem { get; set; }
        public Image ImagemAR { get; set; }
    }

    /// <summary>
    /// Print queue the service reports for a posting's PDF.
    /// </summary>
    public enum FilaImpressao
    {
        ObjetoNaoEncontradoNaPastaPDF = 0,
        EbPower7Normal = 1,
        EbPower7Colorida = 2
    }

    public enum SituacaoAtualPDF
    {
        ArquivoNaoEncontradoNaPastaPdf,
        AguardandoProcessamentoPDF,
        ProcessamentoPDFConcluido,
        DescartadoPorPaginacao
    }

    /// <summary>
    /// A pending posting on the PDF screen; the grid binds its properties by name.
    /// </summary>
    public class SituacaoPostagem
    {
        public bool Selecionado { get; set; }
        public string Etiqueta { get; set; }
        public string ObservacaoUm { get; set; }
        public FilaImpressao FilaImpressao { get; set; }
        public SituacaoAtualPDF SituacaoAtual { get; set; }

        public string FilaImpressaoDesc
        {
            get
            {
                switch (FilaImpressao)
                {
                    case FilaImpressao.EbPower7Normal: return "Normal";
                    case FilaImpressao.EbPower7Colorida: return "Colorida";
                    default: return "Objeto Não Encontrado";
                }
            }
        }

        public string SituacaoAtualDesc
        {
            get
            {
                switch (SituacaoAtual)
                {
                    case SituacaoAtualPDF.AguardandoProcessamentoPDF: return "Aguardando Processamento";
                    case SituacaoAtualPDF.ProcessamentoPDFConcluido: return "Processamento Concluído";
                    case SituacaoAtualPDF.DescartadoPorPaginacao: return "Descartado Por Paginação";
                    default: return "Arquivo Não Encontrado";
                }
            }
        }
    }

    /// <summary>
    /// One file of the PDF service's answer: base64 content, extension and queue number.
    /// </summary>
    public class ArsFiles
    {
        public string arquivo { get; set; }
        public string extensao { get; set; }
        public string fila { get; set; }
    }

    public class FilesObj
    {
        public List<ArsFiles> arsFiles { get; set; }
    }

    /// <summary>
    /// The nested form of the answer, an array of file lists ("[[{...}]]").
    /// </summary>
    public class ArConsultar : List<List<ArsFiles>>
    {
        public IEnumerable<FilesObj> filesObj => this.Select(arsFiles => new FilesObj { arsFiles = arsFiles });
    }
}
