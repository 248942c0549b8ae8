/*
 * Names usage and settings keys and hides them from editor completion. The members take implicit
 * ordinals, so reordering or inserting members changes their numeric values.
 */
using System.ComponentModel;

namespace TypeMock.Configuration
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum IsolatorUsageKeys
    {
        AutoUpdateNotificationDate,
        IsAutoUpdateEnabled,
        HasShownSplash,
        HasTestsWithIsolator,
        HasTestsWithAutoRunner,
        SendUsageInformation,
        SentNumberOfTests,
        RegistrationNotice,
        LocalSymbolsPath,

        IsUsingMSSymbolServer
    }
}
