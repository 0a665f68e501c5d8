/*
 * Build scope: model; model with loads; or model, loads and analysis.
 */
namespace EvtaroImporter.App.ViewModels;

public enum ImportScope { ModelOnly, ModelAndLoads, FullAnalysis }
