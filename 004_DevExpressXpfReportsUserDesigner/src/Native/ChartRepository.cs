/*
 * Enumerates two chart repository kinds: palette and indicators palette.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public enum ChartRepository {
        PaletteRepository,
        IndicatorsPaletteRepository
    }
}
