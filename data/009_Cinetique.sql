-- 009_Cinetique: kinetics studies (TableCinetique) and reaction mechanisms (TableMecanisme), with the
-- columns that ChimPackDB.10.cs reads and writes. GrandeurPhysiqueString, UniteTempsString and
-- UniteTemperatureString hold the texts of GrandeurUtil.GrandeurToString, UniteTempsUtil.ToString and
-- UniteTemperatureUtil.ToString. DataDef: "T#c1#c2..." (one initial concentration per species in the
-- order of the equation, then the catalyst), sets separated by '$'. TemperatureRef in °C, EnergieActivation
-- in kJ/mol, DeltaRH0 in kJ/mol, Capacite in J/K.
CREATE TABLE TableCinetique (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT,
    Titre TEXT, Dossier TEXT, Auteur TEXT,
    EquationReaction TEXT, PhaseString TEXT, Catalyseur TEXT, DataDef TEXT, LoiVitesse TEXT,
    TemperatureRef REAL, EnergieActivation REAL, UniteTemperatureString TEXT, UniteTempsString TEXT,
    K1 REAL, K2 REAL, GrandeurPhysiqueString TEXT, GrandeurEspecesString TEXT, IndiceEspece INTEGER,
    ReactionDosage TEXT, EspeceDosee TEXT, ReactifTitrant TEXT,
    ConcentrationDosante REAL, VolumePrelevement REAL, RapportStoechiometrique REAL,
    DeltaRH0 REAL, Capacite REAL, CacheString TEXT, FlagExercice INTEGER DEFAULT 0, Question TEXT, Reponse TEXT
);

INSERT INTO TableCinetique (Titre, Dossier, Auteur, EquationReaction, PhaseString, Catalyseur, DataDef, LoiVitesse, TemperatureRef, EnergieActivation, UniteTemperatureString, UniteTempsString, K1, K2, GrandeurPhysiqueString, GrandeurEspecesString, IndiceEspece, ReactionDosage, EspeceDosee, ReactifTitrant, ConcentrationDosante, VolumePrelevement, RapportStoechiometrique, DeltaRH0, Capacite, CacheString, FlagExercice, Question, Reponse) VALUES
('Avancement en fonction du temps', 'Cinétique formelle', 'AD', 'A -> B', 'solution', '', '25#1#0', 'k[A]', 25, 100, 'Celcius', 'Seconde', 1, 0, 'Avancement en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Concentrations en fonction du temps', 'Cinétique formelle', 'AD', '2 A -> B', 'solution', '', '25#1#0', 'k[A]^2', 25, 0, 'Celcius', 'Seconde', 1, 0, 'Concentrations des espèces en fonction du temps', '1#1', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Equilibre', 'Cinétique formelle', 'AD', 'A = B', 'solution', '', '25#1#0', 'k1[A] - k2[B]', 25, 0, 'Celcius', 'Seconde', 2, 1, 'Absorbance en fonction du temps', '10#0', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Température du système', 'Cinétique formelle', 'AD', 'A -> B', 'solution', '', '25#0.1#0', 'k[A]', 25, 20, 'Celcius', 'Minute', 1, 0, 'Température en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, -50, 1000, '', 0, '', ''),
('Décomposition de N2O5', 'Etude expérimentale', 'AD', 'N2O5 -> 2 NO2 + 1/2 O2', 'gaz', '', '25#1#0#0', 'k[N2O5]', 25, 103, 'Celcius', 'Seconde', 3.38E-5, 0, 'Pression totale en fonction du temps', '1#1#1', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Saponification de l''acétate d''éthyle', 'Etude expérimentale', 'AD', 'CH3COOEt + HO- -> CH3COO- + EtOH', 'solution', '', '25#0.01#0.01#0#0', 'k[CH3COOEt][HO-]', 25, 47, 'Celcius', 'Seconde', 0.11, 0, 'Conductivité en fonction du temps', '0#19.8#4.09#0', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Hydrolyse du saccharose', 'Etude expérimentale', 'AD', 'Saccharose + H2O -> Glucose + Fructose', 'solution', 'H+', '25#1#1#0#0#4', 'k[Saccharose][Cat]', 25, 108, 'Celcius', 'Minute', 0.01, 0, 'Pouvoir rotatoire en fonction du temps', '22.7#0#9.5#-16.6', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Temps de demi-réaction', 'Collection', 'AD', 'A -> B', 'solution', '', '25#1#0', 'k[A]', 25, 100, 'Celcius', 'Seconde', 1, 0, 'Avancement en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 1,
 'Déterminer, pour cette réaction A -> B si le temps de demi-réaction est indépendant, proportionnel ou inversement proportionnel à la concentration en A',
 'On vérifie que le temps de demi-réaction est indépendant de la concentration en A (et vaut ln 2 / k)');

-- Copies used by ChimPackDB.Sauvegarde/Restaure/Reinitialise (INSERT INTO ... SELECT * FROM ...).
CREATE TABLE TableCinetique_origine AS SELECT * FROM TableCinetique;
CREATE TABLE TableCinetique_reserve AS SELECT * FROM TableCinetique WHERE 0;

-- Reactions, Constantes (one k per step) and Concentrations (one C0 per species, in order of first
-- appearance) are '#'-separated, as Mecanisme.Set...SousFormeCompilee reads them.
CREATE TABLE TableMecanisme (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT,
    Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1, Info TEXT, FlagExercice INTEGER DEFAULT 0,
    EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Reactions TEXT, Constantes TEXT, Concentrations TEXT, TMax REAL
);

INSERT INTO TableMecanisme (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Reactions, Constantes, Concentrations, TMax) VALUES
('Réaction élémentaire ordre 1', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B', '1', '1#0', 5.0),
('Réaction élémentaire ordre 2', 'Collection', 'AD', 1, '', 0, '', '', '', 'A + B -> C', '1', '1#1#0', 10),
('Réaction inversable', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B#B -> A', '1#1', '1#0', 5),
('Réactions successives', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B#B -> C', '1#10', '1#0#0', 5),
('Réaction oscillante (modèle de Lotka)', 'Collection', 'AD', 1, '', 0, '', '', '', 'A + X -> 2 X#X + Y -> 2 Y#Y + A -> 2 A', '0.100#0.101#0.100', '2#2#2', 100),
('SN1', 'Collection', 'AD', 1, '', 0, '', '', '', 'RX -> R+ + X-#R+ + X- -> RX#R+ + Nu- -> RNu', '1.000E-002#0.100#10.000', '1.000#0.000#0.000#1.000#0.000', 100),
('Réaction élémentaire ordre 1 (exo)', 'Collection', 'AD', 1, '', 1, 'Déterminer l''ordre de la réaction à partir de l''évolution de [A]', 'Ordre 1 : ln[A] décroît linéairement avec le temps', '', 'A -> B', '1', '1#0', 5.0);
