// The tag verifier's processors use the generic tag verifier's matching types (142) under their plain names.
global using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;
global using SpaceComparisonResult = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.SpaceComparisonResult;
global using TextLocator = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.TextLocator;
