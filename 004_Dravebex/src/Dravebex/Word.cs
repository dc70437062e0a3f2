using SQLite;

namespace DraveBex
{
    /// <summary>
    /// Oggetto per i risultati del database encapsulato locale
    /// </summary>
    public class Word
    {
        /// <summary>
        /// Id dell'oggetto nel database
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull, Unique]
        [Column("id")]
        public int id { get; set; }

        /// <summary>
        /// Parola come stringa
        /// </summary>
        [Column("word")]
        public string word { get; set; }

        /// <summary>
        /// Utilizzi della parola
        /// </summary>
        [NotNull]
        [Column("used")]
        public int used { get; set; }

        /// <summary>
        /// Indica se è presente nel file originale o è stata aggiunta dall'utente
        /// </summary>
        [NotNull]
        [Column("original")]
        public int original { get; set; }
    }

    /// <summary>
    /// Sottoclasse per le parole diverse da quelle iniziali alfabetiche
    /// </summary>
    [Table("words_other")]
    public class OTHERWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole diverse da quelle iniziali alfabetiche
        /// </summary>
        public OTHERWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'A'
    /// </summary>
    [Table("words_a")]
    public class AWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'A'
        /// </summary>
        public AWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'B'
    /// </summary>
    [Table("words_b")]
    public class BWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'B'
        /// </summary>
        public BWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'C'
    /// </summary>
    [Table("words_c")]
    public class CWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'C'
        /// </summary>
        public CWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'D'
    /// </summary>
    [Table("words_d")]
    public class DWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'D'
        /// </summary>
        public DWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'E'
    /// </summary>
    [Table("words_e")]
    public class EWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'E'
        /// </summary>
        public EWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'F'
    /// </summary>
    [Table("words_f")]
    public class FWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'F'
        /// </summary>
        public FWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'G'
    /// </summary>
    [Table("words_g")]
    public class GWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'G'
        /// </summary>
        public GWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'H'
    /// </summary>
    [Table("words_h")]
    public class HWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'H'
        /// </summary>
        public HWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'I'
    /// </summary>
    [Table("words_i")]
    public class IWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'I'
        /// </summary>
        public IWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'L'
    /// </summary>
    [Table("words_l")]
    public class LWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'L'
        /// </summary>
        public LWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'M'
    /// </summary>
    [Table("words_m")]
    public class MWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'M'
        /// </summary>
        public MWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'N'
    /// </summary>
    [Table("words_n")]
    public class NWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'N'
        /// </summary>
        public NWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'O'
    /// </summary>
    [Table("words_o")]
    public class OWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'O'
        /// </summary>
        public OWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'P'
    /// </summary>
    [Table("words_p")]
    public class PWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'P'
        /// </summary>
        public PWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'Q'
    /// </summary>
    [Table("words_q")]
    public class QWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'Q'
        /// </summary>
        public QWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'R'
    /// </summary>
    [Table("words_r")]
    public class RWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'R'
        /// </summary>
        public RWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'S'
    /// </summary>
    [Table("words_s")]
    public class SWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'S'
        /// </summary>
        public SWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'T'
    /// </summary>
    [Table("words_t")]
    public class TWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'T'
        /// </summary>
        public TWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'U'
    /// </summary>
    [Table("words_u")]
    public class UWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'U'
        /// </summary>
        public UWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'V'
    /// </summary>
    [Table("words_v")]
    public class VWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'V'
        /// </summary>
        public VWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'Z'
    /// </summary>
    [Table("words_z")]
    public class ZWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'Z'
        /// </summary>
        public ZWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'K'
    /// </summary>
    [Table("words_k")]
    public class KWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'K'
        /// </summary>
        public KWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'X'
    /// </summary>
    [Table("words_x")]
    public class XWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'X'
        /// </summary>
        public XWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'Y'
    /// </summary>
    [Table("words_y")]
    public class YWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'Y'
        /// </summary>
        public YWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'W'
    /// </summary>
    [Table("words_w")]
    public class WWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'W'
        /// </summary>
        public WWord() : base()
        {
        }
    }

    /// <summary>
    /// Sottoclasse per le parole con iniziale 'J'
    /// </summary>
    [Table("words_j")]
    public class JWord : Word
    {
        /// <summary>
        /// Sottoclasse per le parole con iniziale 'J'
        /// </summary>
        public JWord() : base()
        {
        }
    }
}
