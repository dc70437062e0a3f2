using System;

namespace DialogoBuilderLib
{
    [Serializable]
    public enum NavigationMode
    {
        FirstChar, Category
    }

    [Serializable]
    public enum ColorFilter
    {
        None = -1,
        Colors,
        BlackAndWhite
    }

    [Serializable]
    public enum AnimationFilter
    {
        None = -1,
        Animated,
        Static,
    }

    [Serializable]
    public enum PacsAdapterMode
    {
        ShowingLetters, 
        ShowingLetterPacs,
        ShowingCategories,
        ShowingCategoryPacs,
        ShowingSearchResult
    }

    public enum EvidenziazioneLettura
    {
        Parola,
        Frase
    }

    public enum TypeOfJump
    {
        SaltaAStruttura,
        SaltaAGrigliaConLink,
        SaltaAGrigliaSenzaLink,
        // nomi usati dall'app Lite (002) per gli stessi salti
        Struttura = SaltaAStruttura,
        GrigliaCollegamenti = SaltaAGrigliaConLink,
        Griglia = SaltaAGrigliaSenzaLink,
        JumpToStruct = SaltaAStruttura,
        JumpToGridLinked = SaltaAGrigliaConLink,
        JumpToGridNoLinked = SaltaAGrigliaSenzaLink
    }

    public enum TipoComandi
    {
        Cella,
        Griglia
    }

#if DUPLICATI_DI_DRAVEBEX
    // MultimediaType, SheetBenchMode, MediaBenchMode e UpperCases sono gli stessi enum di DraveBex
    // (SheetBenchView.cs, MultimediaBench.cs), che DialogoBuilderLib usa con "using DraveBex": questa copia resta fuori.
    public enum MultimediaType
    {
        NoMedia, Audio, Video,Flash, Image,DialogoStruct
    }

    public enum SheetBenchMode
    {
        Editing, Displaying, Renaming
    }

    public enum MediaBenchMode
    {
        Nothing,
        Choosing,
        Playing
    }
#endif

    public enum StructExplorerOperation
    {
        Importa,
        Esporta,
        Import = Importa // nome usato dall'app Lite (002)
    }

#if DUPLICATI_DI_DRAVEBEX
    public enum UpperCases
    {
        ToUpper,
        ToLower,
        Undefined
    }
#endif
}
