namespace ChartboostSDK
{
    // Specifies a functional level type.
    public enum CBLevelType
    {
        // Maps to CBLevelTypeHighestLevelReached
        HIGHEST_LEVEL_REACHED = 1,

        // Maps to CBLevelTypeCurrentArea
        CURRENT_AREA = 2,

        // Maps to CBLevelTypeCharacterLevel
        CHARACTER_LEVEL = 3,

        // Maps to CBLevelTypeOtherSequential
        OTHER_SEQUENTIAL = 4,

        // Maps to CBLevelTypeOtherNonsequential
        OTHER_NONSEQUENTIAL = 5
    }
}
