/// <summary>
/// UpdateData download results; Null (0) means the file arrived and was saved.
/// </summary>
public enum eUpdateErrorType
{
    eUpdateErrorType_Null = 0,
    eUpdateErrorType_DownloadFile = 1,
    eUpdateErrorType_SaveFile = 2,
}
