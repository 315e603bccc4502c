-- 008_ChimSol: the solution-chemistry reference tables read by ChimSolDB and HBDB.
-- Species: Formule is the base form, Formule1..4 carry 1..4 more H+; PKa1 belongs to the most
-- protonated form. Nature: 0 inert, 1 Lewis base, 2 Brønsted base, 3 Lewis acid, 4 conjugate acid.
-- Etat: 0 dissolved, 1 solid, 2 liquid, 3 gas. Gamma: limiting molar conductivity (mS.m2/mol).
-- pKa, pKs, log beta and E° (V, 25 °C) are the usual tabulated values.

CREATE TABLE TableSaucesEspeces (
  Formule TEXT NOT NULL, Formule1 TEXT NOT NULL DEFAULT '', Formule2 TEXT NOT NULL DEFAULT '',
  Formule3 TEXT NOT NULL DEFAULT '', Formule4 TEXT NOT NULL DEFAULT '',
  Masse REAL NOT NULL DEFAULT 0, Nature INTEGER NOT NULL DEFAULT 0, Charge INTEGER NOT NULL DEFAULT 0,
  Etat INTEGER NOT NULL DEFAULT 0, PropRedox BOOLEAN NOT NULL DEFAULT 0, Cache BOOLEAN NOT NULL DEFAULT 0,
  NbH_max INTEGER NOT NULL DEFAULT 0,
  PKa1 REAL NOT NULL DEFAULT 0, PKa2 REAL NOT NULL DEFAULT 0, PKa3 REAL NOT NULL DEFAULT 0, PKa4 REAL NOT NULL DEFAULT 0,
  Gamma0 REAL NOT NULL DEFAULT 0, Gamma1 REAL NOT NULL DEFAULT 0, Gamma2 REAL NOT NULL DEFAULT 0,
  Gamma3 REAL NOT NULL DEFAULT 0, Gamma4 REAL NOT NULL DEFAULT 0,
  Probleme INTEGER NOT NULL DEFAULT 0, Henry REAL NOT NULL DEFAULT 0, GazID INTEGER NOT NULL DEFAULT 0,
  AutoAcide BOOLEAN NOT NULL DEFAULT 0, Degre REAL NOT NULL DEFAULT 0, RefRedoxID TEXT NOT NULL DEFAULT '',
  SpectreID INTEGER NOT NULL DEFAULT -1);

INSERT INTO TableSaucesEspeces (Formule, Formule1, Formule2, Formule3, Formule4, Masse, Nature, Charge, Etat, PropRedox, NbH_max, PKa1, PKa2, PKa3, PKa4, Gamma0, Gamma1, Gamma2, AutoAcide, Degre, RefRedoxID) VALUES
  ('H+',       '',         '',         '',      '',    1.008,   4,  1, 0, 0, 0, 0,    0,    0,     0,     34.98, 0,     0,    0, 0, ''),
  ('OH-',      '',         '',         '',      '',    17.007,  2, -1, 0, 0, 0, 0,    0,    0,     0,     19.86, 0,     0,    0, 0, ''),
  ('H2O',      '',         '',         '',      '',    18.015,  0,  0, 2, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, ''),
  ('Na+',      '',         '',         '',      '',    22.990,  0,  1, 0, 0, 0, 0,    0,    0,     0,     5.01,  0,     0,    0, 0, ''),
  ('Cl-',      '',         '',         '',      '',    35.453,  0, -1, 0, 0, 0, 0,    0,    0,     0,     7.63,  0,     0,    0, 0, ''),
  ('Br-',      '',         '',         '',      '',    79.904,  0, -1, 0, 0, 0, 0,    0,    0,     0,     7.81,  0,     0,    0, 0, ''),
  ('I-',       '',         '',         '',      '',    126.904, 0, -1, 0, 0, 0, 0,    0,    0,     0,     7.68,  0,     0,    0, 0, ''),
  ('NO3-',     '',         '',         '',      '',    62.004,  0, -1, 0, 0, 0, 0,    0,    0,     0,     7.14,  0,     0,    0, 0, ''),
  ('CH3COO-',  'CH3COOH',  '',         '',      '',    59.044,  2, -1, 0, 0, 1, 4.76, 0,    0,     0,     4.09,  0,     0,    1, 0, ''),
  ('NH3',      '(NH4)+',   '',         '',      '',    17.031,  2,  0, 0, 0, 1, 9.25, 0,    0,     0,     0,     7.34,  0,    1, 0, ''),
  ('CN-',      'HCN',      '',         '',      '',    26.018,  2, -1, 0, 0, 1, 9.21, 0,    0,     0,     7.80,  0,     0,    1, 0, ''),
  ('(PO4)3-',  '(HPO4)2-', '(H2PO4)-', 'H3PO4', '',    94.971,  2, -3, 0, 0, 3, 2.15, 7.20, 12.35, 0,     27.84, 11.40, 3.60, 1, 0, ''),
  ('Cit3-',    'HCit2-',   'H2Cit-',   'H3Cit', '',    189.100, 2, -3, 0, 0, 3, 3.13, 4.76, 6.40,  0,     21.00, 0,     0,    1, 0, ''),
  ('Y4-',      'HY3-',     'H2Y2-',    'H3Y-',  'H4Y', 288.210, 2, -4, 0, 0, 4, 2.00, 2.67, 6.16,  10.26, 0,     0,     0,    1, 0, ''),
  ('Ca2+',     '',         '',         '',      '',    40.078,  3,  2, 0, 0, 0, 0,    0,    0,     0,     11.90, 0,     0,    0, 0, ''),
  ('Ba2+',     '',         '',         '',      '',    137.327, 3,  2, 0, 0, 0, 0,    0,    0,     0,     12.72, 0,     0,    0, 0, ''),
  ('Al',       '',         '',         '',      '',    26.982,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Al'),
  ('Al3+',     '',         '',         '',      '',    26.982,  3,  3, 0, 1, 0, 0,    0,    0,     0,     18.30, 0,     0,    0, 3, 'Al'),
  ('Ag',       '',         '',         '',      '',    107.868, 0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Ag'),
  ('Ag+',      '',         '',         '',      '',    107.868, 3,  1, 0, 1, 0, 0,    0,    0,     0,     6.19,  0,     0,    0, 1, 'Ag'),
  ('AgBr',     '',         '',         '',      '',    187.772, 0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 1, ''),
  ('Cu',       '',         '',         '',      '',    63.546,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Cu'),
  ('Cu2+',     '',         '',         '',      '',    63.546,  3,  2, 0, 1, 0, 0,    0,    0,     0,     10.72, 0,     0,    0, 2, 'Cu'),
  ('Zn',       '',         '',         '',      '',    65.38,   0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Zn'),
  ('Zn2+',     '',         '',         '',      '',    65.38,   3,  2, 0, 1, 0, 0,    0,    0,     0,     10.56, 0,     0,    0, 2, 'Zn'),
  ('Hg',       '',         '',         '',      '',    200.59,  0,  0, 2, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Hg'),
  ('Hg2+',     '',         '',         '',      '',    200.59,  3,  2, 0, 1, 0, 0,    0,    0,     0,     12.72, 0,     0,    0, 2, 'Hg'),
  ('HgY2-',    '',         '',         '',      '',    488.80,  0, -2, 0, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 2, ''),
  ('Fe',       '',         '',         '',      '',    55.845,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Fe'),
  ('Fe2+',     '',         '',         '',      '',    55.845,  3,  2, 0, 1, 0, 0,    0,    0,     0,     10.70, 0,     0,    0, 2, 'Fe'),
  ('Fe3+',     '',         '',         '',      '',    55.845,  3,  3, 0, 1, 0, 0,    0,    0,     0,     20.40, 0,     0,    0, 3, 'Fe'),
  ('Fe(OH)2',  '',         '',         '',      '',    89.860,  0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 2, ''),
  ('Fe(OH)3',  '',         '',         '',      '',    106.867, 0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 3, ''),
  ('Ce3+',     '',         '',         '',      '',    140.116, 3,  3, 0, 1, 0, 0,    0,    0,     0,     20.94, 0,     0,    0, 3, 'Ce'),
  ('Ce4+',     '',         '',         '',      '',    140.116, 3,  4, 0, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 4, 'Ce');

CREATE TABLE TableSaucesComposes (
  IDx INTEGER PRIMARY KEY, Formule TEXT NOT NULL, Placard INTEGER NOT NULL DEFAULT 0,
  Ligne INTEGER NOT NULL DEFAULT 0, Colonne INTEGER NOT NULL DEFAULT 0, NbEsp INTEGER NOT NULL DEFAULT 0,
  EspeceID0 TEXT NOT NULL DEFAULT '', EspeceID1 TEXT NOT NULL DEFAULT '', EspeceID2 TEXT NOT NULL DEFAULT '', EspeceID3 TEXT NOT NULL DEFAULT '',
  EspeceIndice0 INTEGER NOT NULL DEFAULT 0, EspeceIndice1 INTEGER NOT NULL DEFAULT 0,
  EspeceIndice2 INTEGER NOT NULL DEFAULT 0, EspeceIndice3 INTEGER NOT NULL DEFAULT 0,
  EspeceCoeff0 REAL NOT NULL DEFAULT 0, EspeceCoeff1 REAL NOT NULL DEFAULT 0,
  EspeceCoeff2 REAL NOT NULL DEFAULT 0, EspeceCoeff3 REAL NOT NULL DEFAULT 0,
  CoeffH2O REAL NOT NULL DEFAULT 0, MasseMolaire REAL NOT NULL DEFAULT 0, Etat INTEGER NOT NULL DEFAULT 2,
  Cache BOOLEAN NOT NULL DEFAULT 0);

-- EspeceIndice: the H+ a species brings on top of its base form (1 for CH3COOH and (NH4)+).
-- A single ion is also a compound of its own name (H+, OH-, Ag+...), as the titration presets use them.
INSERT INTO TableSaucesComposes (IDx, Formule, Placard, Ligne, Colonne, NbEsp, EspeceID0, EspeceID1, EspeceIndice0, EspeceIndice1, EspeceCoeff0, EspeceCoeff1, MasseMolaire) VALUES
  (1,  'HCl',      0, 0, 0, 2, 'H+',      'Cl-',     0, 0, 1, 1, 36.461),
  (2,  'NaOH',     0, 0, 1, 2, 'Na+',     'OH-',     0, 0, 1, 1, 39.997),
  (3,  'CH3COOH',  0, 0, 2, 1, 'CH3COOH', '',        1, 0, 1, 0, 60.052),
  (4,  'CH3COONa', 0, 0, 3, 2, 'Na+',     'CH3COO-', 0, 0, 1, 1, 82.034),
  (5,  'NH3',      0, 1, 0, 1, 'NH3',     '',        0, 0, 1, 0, 17.031),
  (6,  'NH4Cl',    0, 1, 1, 2, '(NH4)+',  'Cl-',     1, 0, 1, 1, 53.491),
  (7,  'NaCl',     0, 1, 2, 2, 'Na+',     'Cl-',     0, 0, 1, 1, 58.443),
  (8,  'H3PO4',    0, 1, 3, 1, 'H3PO4',   '',        3, 0, 1, 0, 97.994),
  (9,  'AgNO3',    3, 0, 0, 2, 'Ag+',     'NO3-',    0, 0, 1, 1, 169.873),
  (10, 'CuCl2',    3, 0, 1, 2, 'Cu2+',    'Cl-',     0, 0, 1, 2, 134.452),
  (11, 'FeCl2',    3, 0, 2, 2, 'Fe2+',    'Cl-',     0, 0, 1, 2, 126.751),
  (12, 'FeCl3',    3, 0, 3, 2, 'Fe3+',    'Cl-',     0, 0, 1, 3, 162.204),
  (13, 'H+',       1, 0, 0, 1, 'H+',      '',        0, 0, 1, 0, 1.008),
  (14, 'OH-',      1, 0, 1, 1, 'OH-',     '',        0, 0, 1, 0, 17.007),
  (15, '(NH4)+',   1, 0, 2, 1, '(NH4)+',  '',        1, 0, 1, 0, 18.039),
  (16, 'Cl-',      1, 0, 3, 1, 'Cl-',     '',        0, 0, 1, 0, 35.453),
  (17, 'I-',       1, 0, 4, 1, 'I-',      '',        0, 0, 1, 0, 126.904),
  (18, 'Ag+',      1, 0, 5, 1, 'Ag+',     '',        0, 0, 1, 0, 107.868),
  (19, 'Al3+',     1, 0, 6, 1, 'Al3+',    '',        0, 0, 1, 0, 26.982);

CREATE TABLE TableSaucesCplx (
  CplxID TEXT NOT NULL, FormuleCation TEXT NOT NULL, FormuleLigand TEXT NOT NULL,
  CoeffCationPcpt INTEGER NOT NULL DEFAULT 0, CoeffLigandPcpt INTEGER NOT NULL DEFAULT 0, PKs REAL NOT NULL DEFAULT 0,
  LogBeta1 REAL NOT NULL DEFAULT 0, LogBeta2 REAL NOT NULL DEFAULT 0, LogBeta3 REAL NOT NULL DEFAULT 0,
  LogBeta4 REAL NOT NULL DEFAULT 0, LogBeta5 REAL NOT NULL DEFAULT 0, LogBeta6 REAL NOT NULL DEFAULT 0,
  AutoPcpt BOOLEAN NOT NULL DEFAULT 0, AutoCplx1 BOOLEAN NOT NULL DEFAULT 0, AutoCplx2 BOOLEAN NOT NULL DEFAULT 0,
  AutoCplx3 BOOLEAN NOT NULL DEFAULT 0, AutoCplx4 BOOLEAN NOT NULL DEFAULT 0, AutoCplx5 BOOLEAN NOT NULL DEFAULT 0,
  AutoCplx6 BOOLEAN NOT NULL DEFAULT 0);

-- CplxID is "cation#ligand"; the hydroxide ligand is written OH-. LogBeta are cumulative.
INSERT INTO TableSaucesCplx (CplxID, FormuleCation, FormuleLigand, CoeffCationPcpt, CoeffLigandPcpt, PKs, LogBeta1, LogBeta2, LogBeta3, LogBeta4, AutoPcpt, AutoCplx1, AutoCplx2, AutoCplx3, AutoCplx4) VALUES
  ('Fe2+#OH-', 'Fe2+', 'OH-', 1, 2, 15.1,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Fe3+#OH-', 'Fe3+', 'OH-', 1, 3, 38.0,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Cu2+#OH-', 'Cu2+', 'OH-', 1, 2, 19.7,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Zn2+#OH-', 'Zn2+', 'OH-', 1, 2, 16.5,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Hg2+#OH-', 'Hg2+', 'OH-', 1, 2, 25.4,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#OH-',  'Ag+',  'OH-', 1, 1, 7.71,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Al3+#OH-', 'Al3+', 'OH-', 1, 3, 32.3,  0,     0,     0,     33.0,  1, 0, 0, 0, 1),
  ('Ce3+#OH-', 'Ce3+', 'OH-', 1, 3, 19.8,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#Cl-',  'Ag+',  'Cl-', 1, 1, 9.75,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#Br-',  'Ag+',  'Br-', 1, 1, 12.3,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#I-',   'Ag+',  'I-',  1, 1, 16.08, 0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#CN-',  'Ag+',  'CN-', 1, 1, 15.92, 0,     20.48, 0,     0,     1, 0, 1, 0, 0),
  ('Cu2+#NH3', 'Cu2+', 'NH3', 0, 0, 0,     4.13,  7.61,  10.48, 12.59, 0, 1, 1, 1, 1),
  ('Ag+#NH3',  'Ag+',  'NH3', 0, 0, 0,     3.31,  7.22,  0,     0,     0, 1, 1, 0, 0),
  ('Ca2+#Y4-', 'Ca2+', 'Y4-', 0, 0, 0,     10.69, 0,     0,     0,     0, 1, 0, 0, 0),
  ('Ba2+#Y4-', 'Ba2+', 'Y4-', 0, 0, 0,     7.86,  0,     0,     0,     0, 1, 0, 0, 0),
  ('Hg2+#Y4-', 'Hg2+', 'Y4-', 0, 0, 0,     21.8,  0,     0,     0,     0, 1, 0, 0, 0);

CREATE TABLE TableSaucesSystemesRedox (
  EspeceRefID TEXT NOT NULL, Symbole TEXT NOT NULL, Formule TEXT NOT NULL);

INSERT INTO TableSaucesSystemesRedox (EspeceRefID, Symbole, Formule) VALUES
  ('Ag', 'Ag', 'Ag'),
  ('Al', 'Al', 'Al'),
  ('Ce', 'Ce', 'Ce'),
  ('Cu', 'Cu', 'Cu'),
  ('Fe', 'Fe', 'Fe'),
  ('Hg', 'Hg', 'Hg'),
  ('Zn', 'Zn', 'Zn');

CREATE TABLE TableSaucesEquationsRedox (
  EquationRedoxID INTEGER PRIMARY KEY, RefRedoxID TEXT NOT NULL, E0 REAL NOT NULL DEFAULT 0,
  FormuleOx TEXT NOT NULL, FormuleRed TEXT NOT NULL, FormuleAutre TEXT NOT NULL DEFAULT '',
  DemiEquation TEXT NOT NULL DEFAULT '', NNernst INTEGER NOT NULL DEFAULT 1,
  CoeffOx REAL NOT NULL DEFAULT 1, CoeffRed REAL NOT NULL DEFAULT 1, CoeffH REAL NOT NULL DEFAULT 0,
  CoeffH2O REAL NOT NULL DEFAULT 0, CoeffH2 REAL NOT NULL DEFAULT 0, CoeffO2 REAL NOT NULL DEFAULT 0,
  CoeffAutre REAL NOT NULL DEFAULT 0, AutoRedox BOOLEAN NOT NULL DEFAULT 1, DataCinRedox BOOLEAN NOT NULL DEFAULT 0,
  LogJ0 REAL NOT NULL DEFAULT -3, EtaOx REAL NOT NULL DEFAULT 0, EtaRed REAL NOT NULL DEFAULT 0,
  CourantDiffusionOx REAL NOT NULL DEFAULT 0, CourantDiffusionRed REAL NOT NULL DEFAULT 0,
  CourantDiffusionAutre REAL NOT NULL DEFAULT 0, Alpha REAL NOT NULL DEFAULT 0.5,
  IntensiteFlade REAL NOT NULL DEFAULT 0, PotentielFlade REAL NOT NULL DEFAULT 0,
  CinetiqueReaction INTEGER NOT NULL DEFAULT 0);

-- Kinetics (CinRedox): overpotentials in V; CourantDiffusionOx limits the oxidation current, CourantDiffusionRed
-- the reduction current (mA/cm2, 0 = no limit, as for a metal that dissolves); CinetiqueReaction 3 = both ways.
-- A couple with another species (CoeffAutre, + when it is consumed on oxidation) stays out of the E-pH and titration lists.
INSERT INTO TableSaucesEquationsRedox (EquationRedoxID, RefRedoxID, E0, FormuleOx, FormuleRed, FormuleAutre, DemiEquation, NNernst, CoeffAutre, AutoRedox, DataCinRedox, LogJ0, EtaOx, EtaRed, CourantDiffusionOx, CourantDiffusionRed, CourantDiffusionAutre, CinetiqueReaction) VALUES
  (1, 'Fe', 0.77,  'Fe3+',  'Fe2+', '',    'Fe3+ + e- = Fe2+',        1, 0, 1, 1, -3, 0,   0,   2, 2, 0, 3),
  (2, 'Fe', -0.44, 'Fe2+',  'Fe',   '',    'Fe2+ + 2e- = Fe',         2, 0, 1, 1, -3, 0.2, 0.4, 0, 2, 0, 3),
  (3, 'Ce', 1.72,  'Ce4+',  'Ce3+', '',    'Ce4+ + e- = Ce3+',        1, 0, 1, 1, -3, 0,   0,   2, 2, 0, 3),
  (4, 'Ag', 0.80,  'Ag+',   'Ag',   '',    'Ag+ + e- = Ag',           1, 0, 1, 1, -3, 0,   0,   0, 2, 0, 3),
  (5, 'Ag', 0.071, 'AgBr',  'Ag',   'Br-', 'AgBr + e- = Ag + Br-',    1, 1, 1, 1, -3, 0,   0,   0, 0, 2, 3),
  (6, 'Cu', 0.34,  'Cu2+',  'Cu',   '',    'Cu2+ + 2e- = Cu',         2, 0, 1, 1, -3, 0.1, 0.1, 0, 2, 0, 3),
  (7, 'Zn', -0.76, 'Zn2+',  'Zn',   '',    'Zn2+ + 2e- = Zn',         2, 0, 1, 1, -3, 0.1, 0.1, 0, 2, 0, 3),
  (8, 'Hg', 0.85,  'Hg2+',  'Hg',   '',    'Hg2+ + 2e- = Hg',         2, 0, 1, 1, -3, 0,   0,   0, 2, 0, 3),
  (9, 'Hg', 0.21,  'HgY2-', 'Hg',   'Y4-', 'HgY2- + 2e- = Hg + Y4-',  2, 1, 1, 1, -3, 0,   0,   0, 2, 2, 3),
  (10,'Al', -1.66, 'Al3+',  'Al',   '',    'Al3+ + 3e- = Al',         3, 0, 1, 1, -3, 0.3, 0.3, 0, 2, 0, 3);

CREATE TABLE TableHBCplx (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT, Ligand TEXT NOT NULL, Metal TEXT NOT NULL,
  LogK1 REAL NOT NULL DEFAULT 0, LogK2 REAL NOT NULL DEFAULT 0, LogK3 REAL NOT NULL DEFAULT 0,
  LogK4 REAL NOT NULL DEFAULT 0, LogK5 REAL NOT NULL DEFAULT 0, LogK6 REAL NOT NULL DEFAULT 0);

-- Stepwise log K.
INSERT INTO TableHBCplx (IDx, Ligand, Metal, LogK1, LogK2, LogK3, LogK4) VALUES
  (1, 'NH3', 'Cu2+', 4.13, 3.48, 2.87, 2.11),
  (2, 'NH3', 'Ag+',  3.31, 3.91, 0,    0);

CREATE TABLE TableHBPcpt (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT, Ligand TEXT NOT NULL, Metal TEXT NOT NULL,
  Formule TEXT NOT NULL, PKs REAL NOT NULL DEFAULT 0);

INSERT INTO TableHBPcpt (IDx, Ligand, Metal, Formule, PKs) VALUES
  (1, 'Cl-', 'Ag+',  'AgCl',    9.75),
  (2, 'OH-', 'Fe2+', 'Fe(OH)2', 15.1),
  (3, 'OH-', 'Fe3+', 'Fe(OH)3', 38.0),
  (4, 'OH-', 'Cu2+', 'Cu(OH)2', 19.7);
