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
        SaltaAGrigliaSenzaLink
    }

    public enum TipoComandi
    {
        Cella,
        Griglia
    }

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

    public enum StructExplorerOperation
    {
        Importa,
        Esporta
    }

    public enum UpperCases
    {
        ToUpper,
        ToLower,
        Undefined
    }
}
